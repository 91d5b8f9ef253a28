/*
 * Maps the active scene's name to a display name and, half a second after Start, writes it into
 * this object's text and fires areaNova.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LugarNoJogo : MonoBehaviour
{
    TMP_Text txtLugarCanvas;
    Animator animatorLugar;
    // Start is called before the first frame update
    void Start()
    {
        txtLugarCanvas = gameObject.GetComponent<TMP_Text>();
        animatorLugar = gameObject.GetComponent<Animator>();

        Scene Cena = SceneManager.GetActiveScene();

        // Names are matched exactly: Fornalha shows Fornalha Flamel, while an unlisted scene such
        // as MenuInicial starts no coroutine, so its text and animator stay as they are.
        if (Cena.name == "Fornalha")
        {
            StartCoroutine(novaArea("Fornalha Flamel"));
        }
        else if (Cena.name == "SalaEterea")
        {
            StartCoroutine(novaArea("Sala Eterea"));
        }
        else if (Cena.name == "VagaoInterno")
        {
            StartCoroutine(novaArea("Vagão interno"));
        }
        else if (Cena.name == "Masmorra")
        {
            StartCoroutine(novaArea("Masmorra misteriosa"));
        }
    }

    IEnumerator novaArea(string Area)
    {
        yield return new WaitForSeconds(0.5f);
        txtLugarCanvas.text = ("" + Area);
        animatorLugar.SetTrigger("areaNova");
    }
}
