/*
 * Drives a dissolve parameter on four shared materials from the dissolve field every frame, so
 * anything that changes dissolve shows up on the next frame. Farrapodissolve raises that field in
 * steps from a wait-driven chain of coroutines. ReduzVida lowers the boss health counter held in
 * VidaCorvo and picks a hit or defeat sound. DropaColetavel places the key fragment above this
 * object and starts its appear effect.
 */
using TMPro;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Farrapo : MonoBehaviour
{
    /// <summary>
    /// Starts at -1 and is raised toward 0.7 by Farrapodissolve.
    /// </summary>
    public float dissolve = -1;

    public Material luva;
    public Material roupa;
    public Material mascara;
    public Material cordas;

    public ApareceColetavel apareceColetavel;

    public Transform fragmento;

    public GameObject vidaCorvoHud;
    public Image barraVidaFarrapo;

    // Update is called once per frame
    void Update()
    {
        // These are Material assets assigned in the inspector, so every renderer sharing them
        // shows the same dissolve value.
        luva.SetFloat("Vector1_FA8D061E", dissolve);
        roupa.SetFloat("Vector1_FA8D061E", dissolve);
        mascara.SetFloat("Vector1_FA8D061E", dissolve);
        cordas.SetFloat("Vector1_FA8D061E", dissolve);
    }

   public IEnumerator Farrapodissolve()
    {
        // Going from -1 to 0.7 in 0.015 steps takes 114 passes; each pass waits at least 0.01 s,
        // in practice about one frame.
        if (dissolve < 0.7f)
        {
            dissolve = dissolve + 0.015f;
        }
        else
        {
            StopCoroutine(Farrapodissolve());
        }

        yield return new WaitForSeconds(0.01f);


        // Each pass schedules the next by starting a new instance of itself after the wait.
        StartCoroutine(Farrapodissolve());
    }

    public void DesativaFarrapo()
    {
        gameObject.SetActive(false);
    }

    public void ReduzVida()
    {
        vidaCorvoHud.SetActive(true);
        // Starting from 3, the first two calls play the damage sound, the third plays the defeat
        // sound, and further calls play nothing.
        VidaCorvo.vidaCorvo--;
        if (VidaCorvo.vidaCorvo > 0)
        {
            FindObjectOfType<AudioManager>().Play("tomaDanoFarrapo");
        }
        else if (VidaCorvo.vidaCorvo == 0)
        {
            FindObjectOfType<AudioManager>().Play("farrapoDerrotado");
        }

    }

    void DropaColetavel()
    {
        // Puts the fragment 1.5 units above this object before its appear effect starts.
        fragmento.transform.position = new Vector3(transform.position.x, transform.position.y + 1.5f, transform.position.z);
        apareceColetavel.StartCorotinaApareceColetavelShader();
    }
}
