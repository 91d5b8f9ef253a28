/*
 * The fireball's sound loop and hit effects. A crow hit plays an explosion and the crow's Atingido
 * trigger while crow life is above zero. A player hit triggers TomaDano on the player's own
 * Animator. Neither path changes life here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoladeFogo : MonoBehaviour
{
    private ParticleSystem bolaFogo;
    private bool taTocando = false;
    public VidaJogador vidaJogador;
    private bool trigger;
   
    void Start()
    {

        bolaFogo = GetComponent<ParticleSystem>();

    }
    void Update()
    {
        // The sound restarts at most every 3 s while the particles play, the same throttle used by
        // the attack scripts.
        if (bolaFogo.isPlaying == true && !taTocando) {
            taTocando = true;
            StartCoroutine(somBolaDeFogo());
             }
    }

    IEnumerator somBolaDeFogo()
    {
        FindObjectOfType<AudioManager>().Play("BolaDeFogo");

        yield return new WaitForSeconds(3);
        taTocando = false;

    }

    void OnParticleCollision(GameObject other)
    {

        // Once VidaCorvo.vidaCorvo reaches 0, crow hits give no sound or animation.
        if (other.CompareTag("Corvo") && VidaCorvo.vidaCorvo > 0)
        {
            FindObjectOfType<AudioManager>().Play("BoomFogo");
            other.GetComponent<Animator>().SetTrigger("Atingido");

        }
        if (other.CompareTag("Player"))
        {
            // Expects an Animator on the player object itself.
            other.GetComponent<Animator>().SetTrigger("TomaDano");
            FindObjectOfType<AudioManager>().Play("BoomFogo");

        }
    }

    void OnCollisionEnter(Collision collision)
    {

        FindObjectOfType<AudioManager>().Play("BoomFogo");

    }



}
