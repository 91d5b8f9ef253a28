using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayFogoFornalha : MonoBehaviour
{
    public int tempoMin = 5;
    public int tempoMax = 10;

    public AudioSource somFornalha;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(AtivaFogo());
    }

    IEnumerator AtivaFogo()
    {
        // The int overload excludes the max, so with 5 and 10 the wait is 5 to 9 seconds.
        yield return new WaitForSeconds(Random.Range(tempoMin, tempoMax));
        this.GetComponent<ParticleSystem>().Play();
        // The furnace sound stays silent once all fragments are collected.
        if (ChavesColetadas.chavesColetadas < 6)
        {
            somFornalha.Play();
        }
        this.GetComponent<Animator>().SetTrigger("esquentaFornalha");

        // Starts a new copy of itself and ends, so the cycle repeats for the object's lifetime.
        StartCoroutine(AtivaFogo());
    }
}
