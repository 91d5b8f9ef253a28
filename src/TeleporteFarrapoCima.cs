/*
 * On player entry, teleports Farrapo up to this trigger's target spot. This happens only when the
 * shared flag is true, Farrapo has been provoked and is active. It then clears the flag, plays
 * dust where Farrapo stood and plays the teleport sound.
 */
using UnityEngine;

public class TeleporteFarrapoCima : MonoBehaviour
{
    public GameObject lugardeTeleporte;
    public ParticleSystem dustExplosion;
    public GameObject farrapo;
    private TeleportaFarrapoAndares qualAndar;
    private FarrapoController farrapoProvocado;
    // Start is called before the first frame update
    void Start()
    {
        qualAndar = GetComponentInParent<TeleportaFarrapoAndares>();
        // The provoked flag is read from Farrapo's controller on every entry.
        farrapoProvocado = farrapo.GetComponent<FarrapoController>();
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("Player"))
        {
            // All three conditions must hold. Before Farrapo is provoked, entering does nothing,
            // and the flag stays true for a later try.
            if (qualAndar.andarBaixo == true && farrapoProvocado.corvoProvocado && farrapo.activeSelf)
            {
                EfeitosdoTeleporte();
                qualAndar.andarBaixo = false;
                farrapo.transform.position = lugardeTeleporte.transform.position;
            }
        }
    }

    private void EfeitosdoTeleporte()
    {
        // The dust is placed before the move, so it marks the spot Farrapo leaves.
        dustExplosion.transform.position = new Vector3(farrapo.transform.position.x, farrapo.transform.position.y, farrapo.transform.position.z);
        dustExplosion.GetComponent<ParticleSystem>().Play();
        FindObjectOfType<AudioManager>().Play("CorvoTeleporte");
    }
}
