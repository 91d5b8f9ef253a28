/*
 * Reopens gate three when the player enters this trigger outside the dungeon duel. If the Salomon
 * help object is still active, it also ends the shadow hand and its sound and hands over to the
 * door collider. Otherwise it only reopens a gate that is closed.
 */
using UnityEngine;

public class AbrePortaoNovamente : MonoBehaviour
{
    public Animator portao3_obj;
    public GameObject ajudaSalomon3;
    public Animator sombraMaoSalomon;
    public AudioSource somMaoSalomon;
    public Collider colliderPortaSalomao;

    private Collider esseCollider;

    void Start()
    {
        // Cached so the help branch can disable just this trigger while the object stays active.
        esseCollider = this.gameObject.GetComponent<Collider>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player") && !FechaTudo.dueloMasmorra )
        {
            if(ajudaSalomon3.activeSelf)
            {
            portao3_obj.SetBool("FechaPortao", false);
            sombraMaoSalomon.SetTrigger("someSombra");
            somMaoSalomon.Stop();
            ajudaSalomon3.SetActive(false);

            colliderPortaSalomao.enabled = true;
            // From here the door collider takes over, and this trigger can't fire again until
            // something re-enables it.
            esseCollider.enabled = false;
            }
            else
            {
            if (portao3_obj.GetBool("FechaPortao"))
            {
                portao3_obj.SetBool("FechaPortao", false);
                FindObjectOfType<AudioManager>().Play("abrePortao");
                // Deactivating the whole object limits the plain reopen branch to one run.
                this.gameObject.SetActive(false);
            }
            }
            
        }


    }
}
