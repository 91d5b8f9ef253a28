/*
 * Drifts the MeshRenderer material's alpha toward a random target: a coroutine picks a new target
 * in 0 to 1 every 3 to 8 seconds, and Update moves fading by 0.002 per frame, up while below the
 * target and down otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FadePorta : MonoBehaviour
{
    
    public float fading = 1f; 
    
    float valor;
     


    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(NumeroAleatorio());
    }

    void Update()
    {
        // The downward step runs whenever fading is not below valor, so once the target is reached
        // alpha jitters by 0.002 around it.
        if(fading < valor)
        {
            GetComponent<MeshRenderer>().material.color = new Color(1, 1, 1, fading);
            fading += 0.002f;
            return;
        }
        GetComponent<MeshRenderer>().material.color = new Color(1, 1, 1, fading);
        fading -= 0.002f;
    }

    IEnumerator NumeroAleatorio()
    {
        valor = Random.Range(0f, 1f);
        yield return new WaitForSeconds(Random.Range(3f, 8f));
        StartCoroutine(NumeroAleatorio());
    }
}
