/*
 * Pushes the dissolve value into the shader property of three materials every frame. Corvodissolve
 * raises that value over time. ReduzVida lowers the shared crow life and shows the HUD, and
 * DropaColetavel places the fragment above the crow and starts its reveal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class Corvo : MonoBehaviour
{
    public float dissolve = -1;
    public Material luva;
    public Material roupa;
    public Material mascara;
    public ParticleSystem fumacaCorvo;
    public Image barraVidaCorvo;
    public Transform fragmento;
    public ApareceColetavel apareceColetavel;
    public GameObject vidaCorvoHud;

    // Update is called once per frame
    void Update()
    {
        // Written every frame, so any change to dissolve shows up at once on all three materials.
        luva.SetFloat("Vector1_FA8D061E", dissolve);
        roupa.SetFloat("Vector1_FA8D061E", dissolve);
        mascara.SetFloat("Vector1_FA8D061E", dissolve);

    }

    /// <summary>
    /// Each run adds 0.02 while dissolve is below 0.7 and then runs again after 0.01 s. From -1 it
    /// needs about 85 steps, (0.7 + 1) / 0.02.
    /// </summary>
    public IEnumerator Corvodissolve()
    {
        if (dissolve < 0.7f)
        {
            dissolve += 0.02f;
        }
        else
        {
            StopCoroutine(Corvodissolve());
        }

        yield return new WaitForSeconds(0.01f);
        StartCoroutine(Corvodissolve());
    }

    public void DesativaCorvo()
    {
        gameObject.SetActive(false);
    }

    public void ReduzVida() {
        // The HUD bar is first shown on the first hit.
        vidaCorvoHud.SetActive(true);
        VidaCorvo.vidaCorvo--;

        // The hit sound plays only while life stays above zero, so the hit that takes it from 1 to
        // 0 is silent here.
        if (VidaCorvo.vidaCorvo > 0)
        {
            FindObjectOfType<AudioManager>().Play("TomarDanoCorvo");
        }
    }

    private void DropaColetavel()
    {
        // 2.5 units above the crow's current position.
        fragmento.transform.position = new Vector3(transform.position.x, transform.position.y + 2.5f, transform.position.z);

        apareceColetavel.StartCorotinaApareceColetavelShader();

    }

}
