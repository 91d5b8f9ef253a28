/*
 * When the player first enters, starts a timed sequence: shadows appear with sound, the hand plays
 * a variant, gate one reopens, and the player loses one life with a damage flash. Then the hand
 * and shadows hide and the object deactivates itself. On entry it also asks the Farrapo controller
 * to teleport the player as a prisoner. The trigger flag blocks a second start while the sequence
 * runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class AjudaSalomon : MonoBehaviour
{
    public Animator canvas3D;
    public Animator portao1Animator;
    public GameObject[] sombraSalomon;
    public GameObject maoSalomon;
    public GameObject farrapo;
    private Animator maoSalomonAnimator;
    private Animator[] sombraSalomonAnimator;
    private FarrapoController farrapoController;
    private AudioSource somMaoSalomon;
    private bool trigger = false;

    void Start()
    {
        somMaoSalomon = GetComponent<AudioSource>();
        farrapoController = farrapo.GetComponent<FarrapoController>();
        // The animators are cached by index in parallel with sombraSalomon, so every shadow needs
        // an Animator and the order must match.
        sombraSalomonAnimator = new Animator[sombraSalomon.Length];
        for (int i = 0; i < sombraSalomon.Length; i++)
        {
            sombraSalomonAnimator[i] = sombraSalomon[i].GetComponent<Animator>();
        }
        maoSalomonAnimator = maoSalomon.GetComponent<Animator>();
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player") && !trigger)
        {
            StartCoroutine(AjudadeSalomon());
            farrapoController.FarrapoTeleportaJogadorPreso();
            // Set after starting the coroutine and kept true until the sequence ends, so
            // re-entering mid-sequence starts nothing.
            trigger = true;
        }
    }
    IEnumerator AjudadeSalomon()
    {
        do
        {
            // The waits add up to 17 s: 3.5 + 1.5 + 5.5 = 10.5 s until the gate opens and the
            // damage lands, then 4.5 s and 2 s for the fade.
            yield return new WaitForSeconds(3.5f);
            ComecaAnimacaoSombraSalomon();
            AtivaSombraSalomon();
            somMaoSalomon.Play();
            yield return new WaitForSeconds(1.5f);
            QualAnimacaoTocar();
            yield return new WaitForSeconds(5.5f);
            portao1Animator.SetBool("FechaPortao", false);
            FindObjectOfType<AudioManager>().Play("abrePortao");
            VidaJogador.vidaJogador -= 1;
            canvas3D.SetTrigger("TomaDano");
            yield return new WaitForSeconds(4.5f);
            maoSalomon.SetActive(false);
            SomeAnimacaoSombraSalomon();
            yield return new WaitForSeconds(2);
            DesativaSombraSalomon();
            // Reset before deactivating so the trigger works again when another script, such as
            // FechaPortao or ResetaSistemaPortao, reactivates this object.
            trigger = false;
            // A coroutine stops with its object, so this comes last.
            this.gameObject.SetActive(false);
            yield return null;
        } while (!PauseMenu.menuAtivo && gameObject.activeSelf);
        StopCoroutine(AjudadeSalomon());
    }

    private void QualAnimacaoTocar()
    {
        maoSalomon.SetActive(true);
        AtivaSombraSalomon();
        // Only the instance named AjudaSalomon_2 fires "jogadorpreso". Every other instance fires
        // "maoSalomon_3", so renaming an object changes its animation.
        if (this.gameObject.name == "AjudaSalomon_2")
        {
            maoSalomonAnimator.SetTrigger("jogadorpreso");
        }
        else
        {
            maoSalomonAnimator.SetTrigger("maoSalomon_3");
        }

    }
    private void AtivaSombraSalomon()
    {
        for (int i = 0; i < sombraSalomon.Length; i++)
        {
            sombraSalomon[i].SetActive(true);
        }
    }
    private void DesativaSombraSalomon()
    {
        for (int i = 0; i < sombraSalomon.Length; i++)
        {
            sombraSalomon[i].SetActive(false);
        }
    }
    private void ComecaAnimacaoSombraSalomon()
    {
        for (int i = 0; i < sombraSalomon.Length; i++)
        {
            sombraSalomonAnimator[i].SetTrigger("comecaSombra");
        }
    }

    private void SomeAnimacaoSombraSalomon()
    {
        for (int i = 0; i < sombraSalomon.Length; i++)
        {
            sombraSalomonAnimator[i].SetTrigger("someSombra");
        }
    }

}
