/*
 * Farrapo's projectile attack, with the same 3 s sound throttle as the crow attack. Each particle
 * collision with the player plays damage and impact sounds, removes one life, flashes the damage
 * canvas and triggers Farrapo's laugh animation and sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class AtaqueInimigoFarrapo : MonoBehaviour
{
    public Animator canvas3D;
    public Animator farrapoAnimator;
    private ParticleSystem bolaFogo;
    private bool taTocando = false;
    private bool trigger;

    void Start()
    {
        bolaFogo = GetComponent<ParticleSystem>();

    }
    void Update()
    {
        // taTocando stays true for 3 s after the sound starts, so the attack sound can't restart
        // every frame while the system plays.
        if (bolaFogo.isPlaying == true && !taTocando)
        {
            taTocando = true;
            StartCoroutine(somBolaDeFogo());
        }
    }
    void OnParticleCollision(GameObject other)
    {

        if (other.CompareTag("Player"))
        {
            FindObjectOfType<AudioManager>().Play("MarvinDano");
            FindObjectOfType<AudioManager>().Play("impactoAtaqueFarrapo");
            canvas3D.SetTrigger("TomaDano");
            // One life per collision message, with no lower bound applied here.
            VidaJogador.vidaJogador -= 1;
            AnimacaoFarrapoRindo();

        }
    }
    void OnCollisionEnter(Collision collision)
    {

        // Hits on non-player solids only play the impact sound.
        FindObjectOfType<AudioManager>().Play("impactoAtaqueFarrapo");

    }

    IEnumerator somBolaDeFogo()
    {
        FindObjectOfType<AudioManager>().Play("ataqueFarrapo");
        yield return new WaitForSeconds(3);
        taTocando = false;

    }

    private void AnimacaoFarrapoRindo()
    {
        farrapoAnimator.SetTrigger("risada");
        FindObjectOfType<AudioManager>().Play("risadaFarrapo");

    }

}
