/*
 * When the player enters with more than one life, reactivates the second help object and marks
 * gate two closed, which arms that sequence again.
 */
using UnityEngine;

public class ResetaSistemaPortao : MonoBehaviour
{
    public GameObject ajudaSalomon_2;
    public Animator portao_2;
    void OnTriggerEnter(Collider other) {
        if (other.gameObject.CompareTag("Player")) {
            if (VidaJogador.vidaJogador > 1) {
                ajudaSalomon_2.SetActive(true);
                portao_2.SetBool("FechaPortao", true);
            }
        }
    }
}
