using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ConfiguracoesIniciais : MonoBehaviour
{
    public Animator canvas3D;

    // Start is called before the first frame update
    void Start()
    {
        // Clears pause state that may carry over from the previous scene: audio, menu flag, and
        // time scale below.
        AudioListener.pause = false;
        PauseMenu.menuAtivo = false;

        try
        {
            // If the Animator is missing, the exception is swallowed and the level still starts.
            canvas3D.SetTrigger("InicioLevel");
        }
        catch (System.Exception)
        {
            //Durante salas de teste no editor, o Animator do canvas se perdia ao dar load na cena atual
        }
        StartCoroutine(comecaFase());
    }

    IEnumerator comecaFase()
    {
        Cursor.visible = false;
        Time.timeScale = 1;
        yield return null;
    }
}
