/*
 * Drives a wind cycle: after a random wait it lets leaves animate for six seconds through a shared
 * static flag, then repeats.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VentoEfolhas : MonoBehaviour
{
    [SerializeField]
    private int segundoMinimo = 9;
    [SerializeField]
    private int segundoMaximo = 15;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Vento());
    }


    IEnumerator Vento()
    {        
        // The integer Range excludes its maximum, so the defaults give 9 to 14 whole seconds.
        yield return new WaitForSeconds(Random.Range(segundoMinimo, segundoMaximo));
        MexerFolhas.PodeMexer = true;
        yield return new WaitForSeconds(6f);     
        MexerFolhas.PodeMexer = false;
        StartCoroutine(Vento());
    }
}
