/*
 * Once playerPegouVida is set, the next frame plays bebepocao and efeitoElixir at this spot, hides
 * the renderer, disables the collider and adds one to VidaJogador.vidaJogador.
 */
using UnityEngine;


public class ElixirVida : MonoBehaviour
{
    public ParticleSystem efeitoElixir;
    public bool playerPegouVida;

    void Update()
    {
        if (playerPegouVida)
        {
            PegouVida();
        }
    }
    private void PegouVida()
    {
        // Cleared first so one setting of the flag runs the pickup only once.
        playerPegouVida = false;
        FindObjectOfType<AudioManager>().Play("bebepocao");
        efeitoElixir.transform.position = transform.position;
        efeitoElixir.Play();
        gameObject.GetComponent<Renderer>().enabled = false;
        gameObject.GetComponent<Collider>().enabled = false;

        VidaJogador.vidaJogador++;
    }
}
