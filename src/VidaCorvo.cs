/*
 * Owns the boss health shared through a static field, reset to 3 in Start with the HUD hidden.
 * Each frame it maps health to the bar fill and, the first time health reaches zero or below, runs
 * the defeat sequence once. That sequence plays the sound, triggers "Morreu" on both enemy
 * animators, hides the HUD and raises farrapoMorreu.
 */
using UnityEngine;
using UnityEngine.UI;

public class VidaCorvo : MonoBehaviour
{
    public static int vidaCorvo;
    public GameObject vidaCorvoHud;
    public Image barraVidaInimigo;
    public GameObject inimigo;
    public GameObject inimigo2;
    private bool trigger = false;
    public static bool farrapoMorreu;

    // Start is called before the first frame update
    void Start()
    {
        farrapoMorreu = false;
        // Three hits defeat the boss; Farrapo.ReduzVida takes one per call.
        vidaCorvo = 3;
        vidaCorvoHud.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Each hit lowers the bar by a third, so 2 gives 0.66 and 1 gives 0.33; at 3 the fill
        // keeps its inspector value.
        if (vidaCorvo == 2)
        {
            barraVidaInimigo.fillAmount = 0.66f;
        }
        else if (vidaCorvo == 1)
        {
            barraVidaInimigo.fillAmount = 0.33f;
        }
        else if (vidaCorvo == 0)
        {
            barraVidaInimigo.fillAmount = 0f;
        }
        if (vidaCorvo <= 0 && !trigger)
        {
            FindObjectOfType<AudioManager>().Play("CorvoDerrotado");
            // Any exception from these calls is swallowed, so the HUD and flags below still
            // update; if inimigo throws, inimigo2 gets no trigger.
            try
            {
                inimigo.GetComponent<Animator>().SetTrigger("Morreu");

                inimigo2.GetComponent<Animator>().SetTrigger("Morreu");
            }
            catch (System.Exception)
            {
            }
            
            vidaCorvoHud.SetActive(false);
            farrapoMorreu = true;
            // Makes the defeat sequence run only once, even though health stays at or below zero
            // afterward.
            trigger = true;
        }
    }

    
}
