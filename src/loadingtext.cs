/*
 * Loads a scene asynchronously while showing its progress as a filled image and a percentage text,
 * then stops an audio source once loading finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
public class loadingtext : MonoBehaviour
{
    RectTransform rectComponent;
    Image imageComp;
    public TMP_Text porcentagem;
    public TMP_Text carregando;

    string cenario;

    public AudioSource configInicial;

   
    
    // Start is called before the first frame update
    void Awake()
    {
        rectComponent = GetComponent<RectTransform>();
        imageComp = rectComponent.GetComponent<Image>();

        imageComp.fillAmount = 0;
        
       
    }

    public void TeladeLoading(string cena)
    {
        StartCoroutine(TelaLoading(cena));
    }
    public IEnumerator TelaLoading(string cena)
    {
       
        AsyncOperation operation = SceneManager.LoadSceneAsync(cena);

        while (!operation.isDone) {
            // Async progress holds at 0.9 until activation, so dividing by 0.9 maps loading onto 0
            // to 1; for example 0.45 gives 0.5, shown as 50%.
            float progress = Mathf.Clamp01(operation.progress / 0.9f); // significa criar valor de 0 a 1
            Debug.Log(progress); //mostrar o valor
            porcentagem.text = (System.Math.Round(progress, 2) * 100) + "%"; // colocando em porcentagem
            imageComp.fillAmount = progress;
            yield return null; 
        }
        // Any exception while stopping the audio, such as with no source assigned, is ignored.
        try
        {
            configInicial.Stop();
        } catch (System.Exception)
        {
        }
    }


 
}
