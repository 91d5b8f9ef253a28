/*
 * Upper-floor version of the boss, sharing the health counter VidaCorvo.vidaCorvo with the lower
 * one. While the player is downstairs it is pinned to the first upper spot with no path. While the
 * player is upstairs it runs the same chase, attack and teleport logic within the same three
 * radii. It has no provoked flag or HUD of its own, and its fireball fires only while the player
 * is upstairs.
 */
using UnityEngine;
using UnityEngine.AI;

public class CorvoControllerCima : MonoBehaviour
{
    /// <summary>
    /// Element 0 also serves as the parking spot while the player is downstairs, so the array must
    /// not be empty.
    /// </summary>
    public GameObject[] teleportSpotCima;

    private Vector3 potentialTeleportSpot;

    public GameObject ringsEffect;
    public ParticleSystem bolaDeFogo;

    public float attackRadius = 20f;
    public float teleportRadius = 10f;
    public float lookRadius = 31.56f;

    Transform target;
    NavMeshAgent agent;
    /// <summary>
    /// Set by ParaDeAndar when an attack starts; blocks chasing until VoltaAAndar.
    /// </summary>
    private bool estaAtacando;

    public Transform lugarInicial;

    public static bool Perigo;

    public ParticleSystem PontaDaVarinha;
    ParticleSystem.MainModule _main;


    void Awake()
    {
        PontaDaVarinha.GetComponent<ParticleSystem>();

        _main = PontaDaVarinha.main;
        Perigo = false;
    }

    // Start is called before the first frame update
    void Start()
    {
        potentialTeleportSpot = new Vector3(500, 500, 500);
        agent = GetComponent<NavMeshAgent>();
        target = PlayerManager.instance.player.transform;

    }

    // Update is called once per frame
    void Update()
    {
        // Repeated every frame the player is downstairs, so the boss cannot walk off its parking
        // spot meanwhile.
        if(SubirEscada.embaixo == true)
        { 
            gameObject.transform.position = teleportSpotCima[0].transform.position;
            agent.ResetPath();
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

        // Unlike the lower boss, the teleport also requires the player to be upstairs.
        if (distance <= teleportRadius)
        {
            if (VidaCorvo.vidaCorvo > 0 && SubirEscada.embaixo == false)
            {
                TeleportaAndarCima();
            }
        }
        else if (distance <= lookRadius && !estaAtacando && SubirEscada.embaixo == false && VidaCorvo.vidaCorvo > 0)
        {
            agent.SetDestination(target.position);

            NavMeshHit hit;
            var lookPos = target.position - transform.position;
            lookPos = lookPos.normalized;
            var lookRotation = Quaternion.LookRotation(new Vector3(lookPos.x, 0, lookPos.z));
            var lerpRotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 4);
            // True only when the current rotation already matches the flattened direction to the
            // player within Quaternion tolerance; the slerp value itself is never applied.
            if (transform.rotation == lerpRotation)
            {
                // Attack needs an unblocked navmesh line and distance within attackRadius;
                // ParaDeAndar then freezes the agent.
                if (!agent.Raycast(target.position, out hit) && distance <= attackRadius)
                {
                    GetComponent<Animator>().SetTrigger("Atacar");
                    GetComponent<Animator>().SetBool("Andando", false);
                    ParaDeAndar();
                }
            }
        }
    }

    /// <summary>
    /// The best spot is reset before the search rather than after, so each search starts measuring
    /// from far away at (500,500,500) and any spot at least teleportRadius away can win.
    /// </summary>
    public void TeleportaAndarCima()
    {
        potentialTeleportSpot = new Vector3(500, 500, 500);

        for (int i = 0; i < teleportSpotCima.Length; i++)
        {
            var r = Vector3.Distance(teleportSpotCima[i].transform.position, transform.position);
            var j = Vector3.Distance(potentialTeleportSpot, transform.position);
            if (r >= teleportRadius && j > r)
            {
                potentialTeleportSpot = teleportSpotCima[i].transform.position;
            }
        }

        // Rings appear 3 units above the spot being left.
        ringsEffect.transform.position = new Vector3(transform.position.x, transform.position.y + 3, transform.position.z);
        ringsEffect.GetComponent<ParticleSystem>().Play();
        FindObjectOfType<AudioManager>().Play("CorvoTeleporte");
        // The chosen spot is left in potentialTeleportSpot until the next call resets it.
        transform.position = potentialTeleportSpot;

        FaceTarget();
    }

    public void ParaDeAndar()
    {
        estaAtacando = true;
        // Clears the route so the agent will not resume its old destination when VoltaAAndar
        // unpauses it.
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
            // Fireball only while the player is upstairs.
            if (SubirEscada.embaixo == false)
            {
                bolaDeFogo.Play();
            }
    }
}
