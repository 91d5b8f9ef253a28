/*
 * On player entry, moves Farrapo to this trigger's target spot only if the shared flag says it
 * went up and Farrapo is active. Then it sets the flag back, plays dust at this trigger and plays
 * the teleport sound.
 */
using UnityEngine;

public class TeleportaFarrapoBaixo : MonoBehaviour
{
    public GameObject lugardeTeleporte;
    public ParticleSystem dustExplosion;
    public GameObject farrapo;
    private TeleportaFarrapoAndares qualAndar;

    // Start is called before the first frame update
    void Start()
    {
        // Shares the flag with the upward trigger through the common parent.
        qualAndar = GetComponentInParent<TeleportaFarrapoAndares>();
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("Player"))
        {
            // Requiring andarBaixo to be false makes the two triggers alternate, so this one can't
            // fire twice in a row.
            if (qualAndar.andarBaixo == false && farrapo.activeSelf)
            {
                EfeitosdoTeleporte();
                qualAndar.andarBaixo = true;
                farrapo.transform.position = lugardeTeleporte.transform.position;
            }
        }
    }

    private void EfeitosdoTeleporte()
    {
        // The dust plays at this trigger's position, not at Farrapo's.
        dustExplosion.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        dustExplosion.GetComponent<ParticleSystem>().Play();
        FindObjectOfType<AudioManager>().Play("CorvoTeleporte");
    }
}
