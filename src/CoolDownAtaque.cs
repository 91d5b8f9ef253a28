/*
 * Gates an attack behind the static podeAtacar flag: jogadorAtacou plays a sound, particle and
 * animator effects, clears the flag and starts ataqueTimer, which sets it back after three
 * unpaused seconds. While PauseMenu.menuAtivo is set, Update keeps the flag false and the timer
 * stops counting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CoolDownAtaque : MonoBehaviour
{

    public GameObject particulaAtirando;
    /// <summary>
    /// Static, so every instance and any other script share one cooldown; Start sets it back to
    /// true when this component starts.
    /// </summary>
    public static bool podeAtacar = true;
    public Animator animaCoolDown;
    public GameObject pointer;
    public GameObject efeitoCarregandoVarinha;
 
    public Animator circuloCooldown;


    void Start()
    {
        animaCoolDown.GetComponent<Animator>();
        podeAtacar = true;
    }

    void Update()
    {
        if(PauseMenu.menuAtivo)
        {
            podeAtacar = false;
        }
    }

    /// <summary>
    /// A call during cooldown only logs a message, so repeated calls cannot stack timers.
    /// </summary>
    public void jogadorAtacou()
    {
        if(podeAtacar == true)
        {
            FindObjectOfType<AudioManager>().Play("BoladeFogoCooldown");

            efeitoCarregandoVarinha.GetComponent<ParticleSystem>().Play();
            efeitoCarregandoVarinha.GetComponent<Animator>().SetTrigger("carregaBoladeFogo");

            podeAtacar = false;
            StartCoroutine(ataqueTimer());
            particulaAtirando.GetComponent<ParticleSystem>().Play();
            animaCoolDown.SetTrigger("podeAnimar");

            circuloCooldown.SetTrigger("ativaCoolDown");
        }
        else if(podeAtacar == false)
        {
            Debug.Log("Voce não pode atacar por enquanto!");
        }
    }

    IEnumerator ataqueTimer()
    {
        podeAtacar = false;

        float timer = 0;

        // Counts scaled delta time per frame, so a reduced Time.timeScale lengthens the real wait:
        // at timeScale 0.5, three seconds take six.
        while (timer < 3)
        {
            // Waiting here skips counting while the menu is open, so the cooldown resumes where it
            // left off instead of expiring during the pause.
            while (PauseMenu.menuAtivo)
            {
                yield return null;
            }

            timer += Time.deltaTime;

            yield return null;

        }

        podeAtacar = true;
        
        yield return null;
    }
}
