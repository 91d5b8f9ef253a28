/*
 * Keypad shortcuts: 6 sets collected keys to 6, 0 sets player life to 0, and plus or minus stop
 * this object's audio and load the next or previous scene by build index.
 */
using UnityEngine;

public class Hack : MonoBehaviour
{
    private AudioSource audioSource;

    void Start()
    {
        // Kept across scene loads so the shortcuts work in every scene the game loads.
        DontDestroyOnLoad(gameObject);
        audioSource = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Keypad6))
        {
            // Six keys is the count other scripts use for all fragments collected.
            ChavesColetadas.chavesColetadas = 6;
        }

        if (Input.GetKeyDown(KeyCode.Keypad0))
        {
            VidaJogador.vidaJogador = 0;
        }

        if (Input.GetKeyDown(KeyCode.KeypadPlus))
        {
            audioSource.Stop();
            UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex + 1);
        }

        if (Input.GetKeyDown(KeyCode.KeypadMinus))
        {
            audioSource.Stop();
            UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex - 1);
        }
    }
}
