/*
 * Handlers for UI buttons: most show canvasLoading and hand a scene name to a loadingtext in the
 * scene, ResetarCena reloads the current scene directly, VoltarProJogo unpauses and relocks the
 * cursor, and SairDoJogo quits. Start hides the loading canvas and plays a victory or defeat sound
 * chosen by the active scene's name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FuncaoBotoesUI : MonoBehaviour
{
    public GameObject canvasLoading;

    void Start()
    {
        Scene scene = SceneManager.GetActiveScene();
        string sceneName = scene.name;

        canvasLoading.SetActive(false);

        // Exact, case-sensitive name matches; any other scene plays no sound.
        if (sceneName == "GanhouJogo")
        {
            FindObjectOfType<AudioManager>().Play("Vitoria");

            

        }
        else if (sceneName == "PerdeuJogo")
        {
            FindObjectOfType<AudioManager>().Play("Derrota"); 
        }
    }

    /// <summary>
    /// Undoes a pause: resumes audio and normal game speed, then hides and locks the cursor for
    /// play.
    /// </summary>
    public void VoltarProJogo()
    {
        AudioListener.pause = false;
        Time.timeScale = 1f;
        Debug.Log("Cliquei no botao");
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        Time.timeScale = 1f;
    }

    public void SalaEterea()
    {
        canvasLoading.SetActive(true);
        // FindObjectOfType returns only active objects, so a loadingtext must be active once
        // canvasLoading is enabled.
        FindObjectOfType<loadingtext>().TeladeLoading("SalaEterea");
    }

    public void SairDoJogo()
    {
        // Application.Quit has no effect when running in the Editor.
        Application.Quit();
    }

    public void Fornalha()
    {
        canvasLoading.SetActive(true);
        FindObjectOfType<loadingtext>().TeladeLoading("Fornalha");
    }

    public void Vagao()
    {
        canvasLoading.SetActive(true);
        FindObjectOfType<loadingtext>().TeladeLoading("VagaoInterno");
    }

    public void MenuInicial()
    {
        canvasLoading.SetActive(true);
        FindObjectOfType<loadingtext>().TeladeLoading("MenuInicial");
    }

    public void ResetarCena()
    {
        canvasLoading.SetActive(true);
        // Reloads by build index directly, without going through loadingtext.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

   public void Masmorra()
   {
       
        canvasLoading.SetActive(true);
        FindObjectOfType<loadingtext>().TeladeLoading("Masmorra");
   }


}
