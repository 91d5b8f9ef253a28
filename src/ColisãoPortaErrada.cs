/*
 * While the player stays in this trigger, shows the warning once chavesColetadas reaches six and
 * planoSaida is inactive. When the player leaves, the warning is blanked.
 */
using UnityEngine;
using TMPro;

public class ColisãoPortaErrada : MonoBehaviour
{
    public GameObject planoSaida;
    public TextMeshProUGUI textAviso;

    Collider esteCollider;
    void Start()
    {
        esteCollider = gameObject.GetComponent<Collider>();
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            if (!planoSaida.activeSelf && ChavesColetadas.chavesColetadas >= 6)
            {
                textAviso.text = "Porta errada! Tente outra";
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // A single space is written rather than an empty string.
            textAviso.text = " ";
        }
    }
}
