/*
 * Moves jogador and simulator between two fixed world positions on each call, using the static
 * SubirEscada.embaixo flag to know which of the two they are at, and clears the Escada bool on
 * this object's Animator either way.
 */
using UnityEngine;

public class CanvasEfeito : MonoBehaviour
{
    public GameObject jogador, simulator;

    public void EscadaPosicao()
    {
        // The flag is flipped after moving, so consecutive calls alternate between the two
        // positions; both branches face the objects at 90 degrees yaw.
        if (SubirEscada.embaixo == false)
        {
            jogador.transform.position = new Vector3(-30.62f, 42.44f, -4.88f);
            jogador.transform.eulerAngles = new Vector3(0, 90, 0);

            simulator.transform.position = new Vector3(-29.5f, 41.47f, -4.63f);
            simulator.transform.eulerAngles = new Vector3(0, 90, 0);

            SubirEscada.embaixo = true;

            GetComponent<Animator>().SetBool("Escada", false);
        }
        else
        {
            jogador.transform.position = new Vector3(0, 0, 0);
            jogador.transform.eulerAngles = new Vector3(0, 90, 0);

            simulator.transform.position = new Vector3(-23.02f, 50.39f, -8.66f);
            simulator.transform.eulerAngles = new Vector3(0, 90, 0);

            SubirEscada.embaixo = false;
            GetComponent<Animator>().SetBool("Escada", false);
        }
    }
}
