/*
 * Keeps the player's life in a static counter that Start sets to 3, maps it each frame to the fill
 * of barraVidaJogador, and at zero or below runs a one-time sequence: switch to cameraMorte,
 * disable the movement script, then after 2.5 seconds show the loading canvas and load PerdeuJogo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;


public class VidaJogador : MonoBehaviour
{
    /// <summary>
    /// Static, so other scripts change life directly and every instance reads the same value; Unity
    /// does not serialize static fields, so it never appears in the Inspector.
    /// </summary>
    [SerializeField]
    public static int vidaJogador;


    //--------------- Barras da vida ------------------
    public Image barraVidaJogador;

    public loadingtext load;
    public GameObject loadingCanvas;
    bool trigger;

    //-------------- Canvas MORREU ---------------------
    public Animator canvas3D;
    public Animator canvasMorte;
    public GameObject cameraPrincipal;
    public GameObject cameraMorte;
    
    public VRTK.SDK_InputSimulator scriptMovimentacao;



    //-------------- Codigo ------------------

    // Start is called before the first frame update
    void Start()
    {
        trigger = false;
        vidaJogador = 3;
    }

    // Update is called once per frame
    void Update()
    {

        // 4 and up fill the bar, exactly 3 shows 0.74, 2 shows 0.5 and 1 shows 0.25; negative
        // values match no branch and leave the previous fill.
        if (vidaJogador >= 4)
        {
            barraVidaJogador.fillAmount = 1;
        }
        else if (vidaJogador >= 3)
        {
            barraVidaJogador.fillAmount = 0.74f;
        }
        else if (vidaJogador == 2)
        {
            barraVidaJogador.fillAmount = 0.5f;
        }
        else if (vidaJogador == 1)
        {
            barraVidaJogador.fillAmount = 0.25f;
        }
        else if (vidaJogador == 0)
        {
            barraVidaJogador.fillAmount = 0;
        }

        // trigger stops the coroutine from starting again on later frames while life stays at or
        // below zero.
        if (vidaJogador <= 0 && trigger == false)
        {
            
            StartCoroutine(JogadorMorreu());
            trigger = true;
            
        }

    }


   IEnumerator JogadorMorreu()
   {
        cameraPrincipal.SetActive(false);
        cameraMorte.SetActive(true);
        scriptMovimentacao.enabled = false;
        // WaitForSeconds uses scaled time, so a timeScale of zero stalls the sequence here.
        yield return new WaitForSeconds(2.5f);
        loadingCanvas.SetActive(true);
        load.TeladeLoading("PerdeuJogo");
        
   }



   



}
