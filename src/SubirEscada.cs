/*
 * When the player enters this trigger, it clears CorvoController.Perigo, plays the attached
 * AudioSource and sets the Escada bool on canvasFornalha.
 */
using UnityEngine;

public class SubirEscada : MonoBehaviour
{
    public static bool embaixo;

    public Animator canvasFornalha;
    AudioSource movementoEscada;

    void Start()
    {
        embaixo = false;
        movementoEscada = GetComponent<AudioSource>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // DescerEscada sets this same flag back to true.
            CorvoController.Perigo = false;
            movementoEscada.Play();
            canvasFornalha.SetBool("Escada", true);
        }
    }
}
