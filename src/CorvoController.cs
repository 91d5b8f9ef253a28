/*
 * Drives the lower-floor boss each frame from its distance to the player, found through the
 * PlayerManager singleton. If the player is inside teleportRadius it jumps to the farthest-fitting
 * nearby spot. Otherwise, while the player is downstairs and within lookRadius, it shows the boss
 * HUD, chases, and triggers an attack once it faces the player with a clear navmesh line. The
 * attack stops the agent through ParaDeAndar, and only VoltaAAndar releases it. Once provoked, the
 * boss hands over to the upper-floor object as soon as the player leaves the lower floor.
 */
using UnityEngine;
using UnityEngine.AI;

public class CorvoController : MonoBehaviour
{
    /// <summary>
    /// Becomes true the first time the chase branch runs and is never cleared here; it picks the
    /// wand particles and allows the swap to the upper-floor boss.
    /// </summary>
    private bool corvoProvocado;
    public GameObject corvoCima;
    public GameObject ringsEffect;
    public GameObject vidaCorvoHud;
    public ParticleSystem bolaDeFogo;
    public GameObject[] teleportSpotBaixo;

    /// <summary>
    /// Best teleport spot found so far; it starts at (500,500,500) and is compared by distance in
    /// TeleportaAndarBaixo.
    /// </summary>
    private Vector3 potentialTeleportSpot;

    /// <summary>
    /// With the defaults, a player 8 units away triggers a teleport, one 15 away can be attacked,
    /// and one 25 away is only chased, because the teleport test runs first.
    /// </summary>
    public float attackRadius = 20f;
    public float teleportRadius = 10f;
    public float lookRadius = 31.56f;

    Transform target;
    NavMeshAgent agent;
    /// <summary>
    /// While true the chase branch is skipped, so the boss stays put until VoltaAAndar clears it.
    /// </summary>
    private bool estaAtacando;

    public Transform lugarInicial;
    private bool voltaProLugar;

    public static bool Perigo;

    public ParticleSystem PontaDaVarinhaNormal;
    public ParticleSystem PontaDaVarinhaPerigo;

    void Awake()
    {
        PontaDaVarinhaNormal.GetComponent<ParticleSystem>();
        PontaDaVarinhaPerigo.GetComponent<ParticleSystem>();

        Perigo = false;
    }

    // Start is called before the first frame update
    void Start()
    {
        potentialTeleportSpot = new Vector3(500, 500, 500);
        agent = GetComponent<NavMeshAgent>();
        // Relies on PlayerManager.Awake having set instance; Unity runs every Awake of a loaded
        // scene before any Start.
        target = PlayerManager.instance.player.transform;
    }

    // Update is called once per frame
    void Update()
    {
        // The rest of this Update still runs for the current frame after SetActive(false); later
        // frames stop because an inactive object gets no Update.
        if(corvoProvocado && SubirEscada.embaixo == false && VidaCorvo.vidaCorvo > 0)
        {
            corvoCima.SetActive(true);
            gameObject.SetActive(false);
        }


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
        // Teleport takes priority over chase and attack, and needs the shared health above zero.
        if (distance <= teleportRadius)
        {
            if (VidaCorvo.vidaCorvo > 0)
            {
                TeleportaAndarBaixo();
            }
        }
        else if (distance <= lookRadius && !estaAtacando && SubirEscada.embaixo == true && VidaCorvo.vidaCorvo > 0)
        {
            // The HUD and provoked flag are set on every frame the chase branch runs, not just the
            // first.
            vidaCorvoHud.SetActive(true);
            corvoProvocado = true;
            agent.SetDestination(target.position);

            NavMeshHit hit;
            var lookPos = target.position - transform.position;
            lookPos = lookPos.normalized;
            // Y is zeroed so the boss only turns around the vertical axis.
            var lookRotation = Quaternion.LookRotation(new Vector3(lookPos.x, 0, lookPos.z));
            var lerpRotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 4);
            // The slerped rotation is only compared, never applied; Unity's Quaternion == allows a
            // tiny tolerance, so this passes only when the boss already faces the player.
            if (transform.rotation == lerpRotation)
            {
                // NavMeshAgent.Raycast returns true when the navmesh line to the player is
                // blocked, so the attack needs an unobstructed line and distance within
                // attackRadius.
                if (!agent.Raycast(target.position, out hit) && distance <= attackRadius)
                {
                    GetComponent<Animator>().SetTrigger("Atacar");
                    GetComponent<Animator>().SetBool("Andando", false);
                    ParaDeAndar();
                }
            }
            voltaProLugar = true;
        }

    }

    /// <summary>
    /// This picks the spot that is nearest to the boss but still at least teleportRadius away. The
    /// running best starts far away at (500,500,500), so any qualifying spot can win.
    /// </summary>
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
        // The rings play 3 units above the old position, before the boss moves.
        ringsEffect.transform.position = new Vector3(transform.position.x, transform.position.y + 3, transform.position.z);
        ringsEffect.GetComponent<ParticleSystem>().Play();
        FindObjectOfType<AudioManager>().Play("CorvoTeleporte");
        transform.position = potentialTeleportSpot;
        // Clearing the pick after the move keeps the previous destination from winning the next
        // search.
        potentialTeleportSpot = new Vector3(500, 500, 500);

        // Snaps to face the player at once instead of turning gradually.
        FaceTarget();
    }

    public void ParaDeAndar()
    {
        estaAtacando = true;
        // ResetPath drops the destination, so VoltaAAndar alone does not resume movement; the next
        // chase frame sets a new destination.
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
        // The fireball plays only while the player is on the lower floor.
        if(SubirEscada.embaixo == true)
        {
            bolaDeFogo.Play();
        }
    }
}
