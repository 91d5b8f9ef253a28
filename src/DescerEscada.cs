/*
 * When the player enters this trigger, it sets CorvoController.Perigo, plays the attached
 * AudioSource and sets the Escada bool on canvasFornalha.
 */
using UnityEngine;

public class DescerEscada : MonoBehaviour
{
    public GameObject jogador;
    public GameObject simulator;

    public Animator canvasFornalha;

    AudioSource movementoEscada;


    // Start is called before the first frame update
    void Start()
    {
        movementoEscada = GetComponent<AudioSource>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // SubirEscada clears this same flag, so the two triggers switch Perigo on and off.
            CorvoController.Perigo = true;
            movementoEscada.Play();
            canvasFornalha.SetBool("Escada", true);
        }
    }
}
