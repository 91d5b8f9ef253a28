/*
 * When the player enters with fewer than 6 keys and more than one life, activates the help object,
 * sets the parent gate's FechaPortao after 0.9 s, plays the closing sound 0.82 s later, and
 * deactivates this trigger after 3 more seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FechaPortao : MonoBehaviour
{
    private Animator portaoAnimator;
    public GameObject ajudaSalomon;
    public GameObject AbrePortaoNovamente;

    // Start is called before the first frame update
    void Start()
    {
        // The gate Animator is looked up on this object or its parents, so the trigger must sit in
        // the gate's hierarchy.
        portaoAnimator = GetComponentInParent<Animator>();
    }

    IEnumerator TempoFechaPortao()
    {
        do
        {
            ajudaSalomon.gameObject.SetActive(true);
            yield return new WaitForSeconds(0.9f);
            portaoAnimator.SetBool("FechaPortao", true);
            yield return new WaitForSeconds(0.82f);
            FindObjectOfType<AudioManager>().Play("umPortaoFecha");

            yield return new WaitForSeconds(3);
            // Deactivating ends the coroutine, so the do-while body runs once.
            this.gameObject.SetActive(false);
        } while (!PauseMenu.menuAtivo && gameObject.activeSelf);
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // With 6 or more keys, or only one life left, the gate stays open.
            if (ChavesColetadas.chavesColetadas < 6)
            {
                if (VidaJogador.vidaJogador > 1)
                {

                    StartCoroutine(TempoFechaPortao());


                }
            }
        }
    }
}
