/*
 * Spins this object each frame. When the player touches it, it plays efeitoChave at its spot, then
 * hides the object. Below six, it also raises the static chavesColetadas count, plays PegouChave
 * and shows a HUD fragment; at six or more it plays TodasChaves instead.
 */
using UnityEngine;

public class Chave : MonoBehaviour
{
    public ParticleSystem efeitoChave;
    public GameObject[] fragmento;

    void Update()
    {
        transform.Rotate(Time.deltaTime * 20f, Time.deltaTime * 60f, Time.deltaTime * 20f, Space.World);
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            efeitoChave.transform.position = transform.position;
            efeitoChave.Play();
            if (ChavesColetadas.chavesColetadas < 6)
            {
                // The count rises before Play, so AudioManager already sees the higher value and
                // uses the raised PegouChave pitch.
                ChavesColetadas.chavesColetadas++;
                FindObjectOfType<AudioManager>().Play("PegouChave");
                ApareceFragmentoHud();
            }
            else if (ChavesColetadas.chavesColetadas >= 6)
            {
                FindObjectOfType<AudioManager>().Play("TodasChaves");
            }
            gameObject.SetActive(false);
        }
    }

    private void ApareceFragmentoHud()
    {
        for (int i = 0; i < fragmento.Length; i++)
        {
            // The tag must be exactly "Fragmento i": an object tagged "Fragmento 2" turns on
            // fragmento[2], and a tag with no match shows nothing.
            if (gameObject.CompareTag("Fragmento " + i))
            {
                fragmento[i].SetActive(true);
            }
        }
    }
}
