/*
 * Controls the dungeon boss with the same distance rules as the tower bosses, but without any
 * floor check. It teleports away inside teleportRadius, chases and shows the HUD within
 * lookRadius, and attacks when facing the player with a clear navmesh line, unless its laugh state
 * is playing. Dispara chooses between a fireball and a delayed cage attack, whose particle and
 * AtaquePrendeCela component are cached in Awake. FarrapoTeleportaJogadorPreso then sends the boss
 * to its first spot laughing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class FarrapoController : MonoBehaviour
{
    /// <summary>
    /// Public, unlike the tower version; it switches the wand from normal to danger particles and
    /// is never cleared here.
    /// </summary>
    public bool corvoProvocado;
    public GameObject ringsEffect;
    public GameObject vidaCorvoHud;
    public ParticleSystem bolaDeFogo;
    public GameObject ataquePrendeCela;
    public GameObject[] teleportSpotBaixo;

    private Vector3 potentialTeleportSpot;
    private ParticleSystem ataquePrendeCelaParticle;
    /// <summary>
    /// Component on the cage object whose jaFoiPreso field blocks a second cage attack.
    /// </summary>
    private AtaquePrendeCela jaFoiPreso;

    public float attackRadius = 20f;
    public float teleportRadius = 10f;
    public float lookRadius = 31.56f;

    Transform target;
    NavMeshAgent agent;
    private bool estaAtacando;

    public static bool Perigo;

    public ParticleSystem PontaDaVarinhaNormal;
    public ParticleSystem PontaDaVarinhaPerigo;

    /// <summary>
    /// Taken from this object in Start and played as the cage attack wind-up sound.
    /// </summary>
    AudioSource ataqueTeleporte_som;

    void Awake()
    {
        ataquePrendeCelaParticle = ataquePrendeCela.GetComponent<ParticleSystem>();
        jaFoiPreso = ataquePrendeCela.GetComponent<AtaquePrendeCela>();

        PontaDaVarinhaNormal.GetComponent<ParticleSystem>();
        PontaDaVarinhaPerigo.GetComponent<ParticleSystem>();

        Perigo = false;
    }

    // Start is called before the first frame update
    void Start()
    {
        ataqueTeleporte_som = GetComponent<AudioSource>();
        potentialTeleportSpot = new Vector3(500, 500, 500);
        agent = GetComponent<NavMeshAgent>();
        target = PlayerManager.instance.player.transform;

    }

    // Update is called once per frame
    void Update()
    {
        if (corvoProvocado)
        {
            PontaDaVarinhaNormal.Stop();
            PontaDaVarinhaPerigo.Play();
        }
        else
        {
            PontaDaVarinhaNormal.Play();
            PontaDaVarinhaPerigo.Stop();
        }

        float distance = Vector3.Distance(target.position, transform.position);

        if (agent.velocity != Vector3.zero)
        {
            GetComponent<Animator>().SetBool("Andando", true);
        }
        else
        {
            GetComponent<Animator>().SetBool("Andando", false);
        }
        // Teleport wins over chase, but only while the shared boss health is above zero.
        if (distance <= teleportRadius)
        {
            if (VidaCorvo.vidaCorvo > 0)
            {
                TeleportaAndarBaixo();
            }
        }
        else if (distance <= lookRadius && !estaAtacando)
        {
            vidaCorvoHud.SetActive(true);
            corvoProvocado = true;
            agent.SetDestination(target.position);

            NavMeshHit hit;
            var lookPos = target.position - transform.position;
            lookPos = lookPos.normalized;
            var lookRotation = Quaternion.LookRotation(new Vector3(lookPos.x, 0, lookPos.z));
            var lerpRotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 4);
            if (transform.rotation == lerpRotation)
            {
                // Skipping the attack while the state named Rindo plays keeps the boss from
                // attacking during its laugh.
                if (!agent.Raycast(target.position, out hit) && distance <= attackRadius && !AnimatorIsPlaying("Rindo"))
                {
                    GetComponent<Animator>().SetTrigger("Atacar");
                    GetComponent<Animator>().SetBool("Andando", false);
                    ParaDeAndar();
                }
            }

        }

    }

    public void TeleportaAndarBaixo()
    {
        for (int i = 0; i < teleportSpotBaixo.Length; i++)
        {
            var r = Vector3.Distance(teleportSpotBaixo[i].transform.position, transform.position);
            var j = Vector3.Distance(potentialTeleportSpot, transform.position);
            if (r >= teleportRadius && j > r)
            {
                potentialTeleportSpot = teleportSpotBaixo[i].transform.position;
            }
        }
        // Rings play at the spot being left, with no height offset.
        ringsEffect.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        ringsEffect.GetComponent<ParticleSystem>().Play();
        FindObjectOfType<AudioManager>().Play("CorvoTeleporte");
        transform.position = potentialTeleportSpot;
        // Resetting after the move makes the next search start over from the far-away value.
        potentialTeleportSpot = new Vector3(500, 500, 500);

        FaceTarget();
    }

    public void ParaDeAndar()
    {
        estaAtacando = true;
        agent.ResetPath();
        agent.isStopped = true;
    }

    public void VoltaAAndar()
    {
        estaAtacando = false;
        agent.isStopped = false;
    }

    bool AnimatorIsPlaying(string name)
    {
        return GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(name);
    }

    void FaceTarget()
    {
        var lookPos = target.position - transform.position;
        lookPos = lookPos.normalized;
        var lookRotation = Quaternion.LookRotation(new Vector3(lookPos.x, 0, lookPos.z));
        transform.rotation = lookRotation;
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, lookRadius);

        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, attackRadius);

        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, teleportRadius);
    }

    public void Dispara()
    {
        // Random.Range with ints returns 0 to 99, so values 0 to 35 give a 36% cage chance, and
        // only while the player has more than 1 health and has not been caged yet; otherwise the
        // fireball plays.
        if(Random.Range(0, 100) <= 35f && VidaJogador.vidaJogador > 1 && !jaFoiPreso.jaFoiPreso)
        {
            StartCoroutine(AtaqueTeleporte());
        }
        else
        {
            bolaDeFogo.Play();
        }
    }

    IEnumerator AtaqueTeleporte()
    {
        ataqueTeleporte_som.Play();
        // One second separates the wind-up sound from the cage particle.
        yield return new WaitForSeconds(1);
        ataquePrendeCelaParticle.Play();
    }

    public void FarrapoTeleportaJogadorPreso()
    {
        GetComponent<Animator>().SetTrigger("risada");
        FindObjectOfType<AudioManager>().Play("RisadaCorvoCela");
        // Sends the boss to the first lower spot and moves the rings there without playing them;
        // ResetPath drops the chase route.
        gameObject.transform.position = teleportSpotBaixo[0].transform.position;
        ringsEffect.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        agent.ResetPath();
    }
}
