using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// A 60 second countdown starts once six fragments are collected. Reaching zero sets lives to zero.
/// </summary>
public class TemporizadorMasmorra : MonoBehaviour
{
    public Text temporizador_txt;
    private float contador = 60f;

    // Update is called once per frame
    void Update()
    {
        if (FragmentosForamColetados() && !ContadorFoiAtivado())
        {
            // Showing the text is what marks the countdown as started, and ContadorFoiAtivado
            // reads it back.
            temporizador_txt.gameObject.SetActive(true);
        }
        else if (ContadorFoiAtivado())
        {
            DiminuiContador();
            // Keeps setting lives to zero on every frame after time runs out.
            if (TempoEhZero())
            {
                VidaJogador.vidaJogador = 0;
            }
        }
    }

    private bool TempoEhZero()
    {
        return contador <= 0f;
    }

    private void DiminuiContador()
    {
        if(contador <= 0f)
        {
            contador = 0f;
        }
            // Rounds to the nearest second, so 59.5 shows as 60.
            temporizador_txt.text = Mathf.RoundToInt(contador).ToString();
        if(PauseMenu.menuAtivo)
        {
            contador += 1f * Time.deltaTime;
            contador -= 1f * Time.deltaTime;
        }
        else
            contador -= 1f * Time.deltaTime;
    }

    private bool FragmentosForamColetados()
    {
        // Six fragments is the target, the same value used by the gates and the debug key.
        return ChavesColetadas.chavesColetadas >= 6;
    }

    private bool ContadorFoiAtivado()
    {
        return temporizador_txt.gameObject.activeSelf;
    }

}

//O temporizador possui um contador que faz uma contagem regressiva e ao terminar a
//contagem o player morre pelo monstro.
