using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelecionaPlano : MonoBehaviour
{
    public GameObject[] planoSaida;
    // Start is called before the first frame update
    void Start()
    {
        // Activates one randomly chosen exit plane. The others keep their scene state. With an
        // empty array, nothing happens.
        int sorteio = Random.Range(0, planoSaida.Length);
        for (int i = 0; i < planoSaida.Length; i++)
        {
            if (i == sorteio)
            {
                
                planoSaida[sorteio].SetActive(true);
                
            }
            
        }
    }

    // Update is called once per frame
    void Update()
    {
        // R reloads the current scene by name.
        if (Input.GetKeyDown(KeyCode.R))
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
}
