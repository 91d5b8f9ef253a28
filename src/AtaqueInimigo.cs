/*
 * Crow fire attack. While the particle system plays, the fireball sound repeats at most every 3 s.
 * Each particle collision with the player plays hit sounds, removes one life, flashes the damage
 * canvas and makes the crow animators laugh.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class AtaqueInimigo : MonoBehaviour
{
    public Animator corvoBaixoAnimator;
    public Animator corvoCimaAnimator;
    private ParticleSystem bolaFogo;
    public Animator canvas3D;
    private bool taTocando = false;
    private bool trigger;

    void Start()
    {

        bolaFogo = GetComponent<ParticleSystem>();

    }
    void Update()
    {
        // taTocando is cleared 3 s after each play, so a system playing for 7 s sounds at 0, 3 and
        // 6 s.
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
            FindObjectOfType<AudioManager>().Play("BoomFogo");
            FindObjectOfType<AudioManager>().Play("RisadaCorvo");
            canvas3D.SetTrigger("TomaDano");
            // Every collision message with the player costs a life, and nothing here stops the
            // count at zero.
            VidaJogador.vidaJogador -= 1;
            AnimacaoCorvoRindo();


        }
    }
    void OnCollisionEnter(Collision collision)
    {

        // Any solid collision on this object plays only the explosion sound, with no damage.
        FindObjectOfType<AudioManager>().Play("BoomFogo");

    }

    IEnumerator somBolaDeFogo()
    {
        FindObjectOfType<AudioManager>().Play("BolaDeFogo");
        yield return new WaitForSeconds(3);
        taTocando = false;

    }

    private void AnimacaoCorvoRindo()
    {
        // Each animator is tried separately, so one missing or failing crow animator still lets
        // the other laugh.
        try
        {
            corvoBaixoAnimator.SetTrigger("risada");
        }
        catch (System.Exception)
        {

        }

        try
        {
            corvoCimaAnimator.SetTrigger("risada");
        }
        catch
        {

        }

    }

}
