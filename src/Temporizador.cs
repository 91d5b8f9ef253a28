/*
 * Starts a countdown once chavesColetadas reaches six. In that first frame it makes every
 * flamethrower and its sound loop and play, sets the fornalha and cenario animator bools and shows
 * the timer text. The text's active state then marks the countdown as running. From the next frame
 * contador falls from 60 by frame time, the rounded value is shown, and vidaJogador is set to zero
 * once it runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class Temporizador : MonoBehaviour
{
    public Text temporizador_txt;

    public ParticleSystem[] flamethrower;

    public AudioSource[] somFlamethrower;
    public Animator[] esquentaFornalha;

    public Animator luzEsquentaCenario;
    public GameObject txtSaida;
    public Animator animatorSaida;

    private float contador = 60.0f;

    // Update is called once per frame
    void Update()
    {
        // Because the text's active flag is the started state, setup runs on the first frame both
        // conditions hold and not again unless the text is hidden.
        if (FragmentosForamColetados() && !ContadorFoiAtivado())
        {
            AtivaSonsFlamethrowers();
            AtivaFlametrhowers();
            esquentaFornalhas();
            esquentaCenario();
            temporizador_txt.gameObject.SetActive(true);
        }
        else if (ContadorFoiAtivado())
        {
            DiminuiContador();
            if (TempoEhZero())
            {
                // Runs on every frame after the timer ends, not just once.
                VidaJogador.vidaJogador = 0;
            }
        }
    }

    private void esquentaCenario()
    {
        luzEsquentaCenario.SetBool("esquentaCenario", true);
    }

    private void esquentaFornalhas()
    {
        for (int i = 0; i < esquentaFornalha.Length; i++)
        {
            esquentaFornalha[i].SetBool("fogoConstante", true);
        }
    }

    private void AtivaSonsFlamethrowers()
    {
        for (int i = 0; i < somFlamethrower.Length; i++)
        {
            // Forced to loop at full volume, so the sounds keep playing rather than ending after
            // one clip.
            somFlamethrower[i].loop = true;
            somFlamethrower[i].volume = 1f;
            somFlamethrower[i].Play();
        }
    }

    private void AtivaFlametrhowers()
    {
        for (int i = 0; i < flamethrower.Length; i++)
        {
            // main is a struct, but its setters write straight to the particle system, so changing
            // loop on this local copy takes effect.
            var main = flamethrower[i].main;
            main.loop = true;
            flamethrower[i].Play();
        }
    }

    private bool TempoEhZero()
    {
        return contador <= 0f;
    }

    private void DiminuiContador()
    {
        // The count dips just below zero after each subtraction; clamping before the text is
        // written turns a value like -0.6 into 0 instead of showing -1.
        if (contador <= 0f)
        {
            contador = 0;
        }
        // RoundToInt rounds to nearest, so 59.6 shows 60 and 59.4 shows 59, and the shown number
        // changes at half-second points.
        temporizador_txt.text = Mathf.RoundToInt(contador).ToString();
        // With the pause menu open the two lines cancel and the count holds. Time is only slowed
        // to 0.2 there, so without this it would keep falling at a fifth of the rate.
        if (PauseMenu.menuAtivo)
        {
            contador += 1f * Time.deltaTime;
            contador -= 1f * Time.deltaTime;
        }
        else
        {
            contador -= 1f * Time.deltaTime;
        }
    }

    private bool FragmentosForamColetados()
    {
        return ChavesColetadas.chavesColetadas >= 6;
    }
    private bool ContadorFoiAtivado()
    {
        return temporizador_txt.gameObject.activeSelf;
    }
}
