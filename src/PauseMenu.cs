/*
 * Pauses and resumes play on Escape. Pausing shows menuPause and PauseCamera, pauses the audio
 * listener, freezes the active scene's enemies and the player's attack effects, confines the
 * cursor and slows time to 0.2. Resuming undoes each step and restores full time. Enemy references
 * are looked up in Awake by scene: two Corvo objects in Fornalha, Farrapo and three animators in
 * Masmorra. The static menuAtivo flag tells other scripts, such as Temporizador, that the menu is
 * open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    public GameObject menuPause;
    public static bool menuAtivo;

    public Animator ampulheta;
    public Animator circuloCooldown;
    public ParticleSystem ataqueJogador;

    public ParticleSystem efeitoCarregaBoladeFogo;
    public Animator animatorCarregaBoladeFogo;

    public ParticleSystem carregapraAtacar;

    public GameObject PauseCamera;

    /// <summary>
    /// Animator speeds are saved at pause and restored at resume. The Farrapo path reuses
    /// prevSpeedBaixo, so only one scene's value is ever held.
    /// </summary>
    float prevSpeedCima = 1f, prevSpeedBaixo = 1f;

    /// <summary>
    /// Captured in Start; the pause and resume routines branch on this name rather than re-reading
    /// the active scene.
    /// </summary>
    Scene nomeCena;

    #region Corvo
    GameObject corvoBaixo;
    GameObject corvoCima;
    CorvoController corvoBaixoController;
    CorvoControllerCima corvoCimaController;
    ParticleSystem ataqueCorvoCima;
    ParticleSystem ataqueCorvoBaixo;
    Animator corvoBaixoAnimator;
    Animator corvoCimaAnimator;

    UnityEngine.AI.NavMeshAgent corvoBaixoAI;
    UnityEngine.AI.NavMeshAgent corvoCimaAI;
    #endregion
    #region Farrapo
    GameObject farrapoGameObject;
    FarrapoController farrapoController;
    Animator farrapoAnimator;
    UnityEngine.AI.NavMeshAgent farrapoAI;
    ParticleSystem farrapoAtaque;
    ParticleSystem farrapoAtaqueTeleporte;

    Animator maoSalomon_3;
    Animator portao2_obj;
    Animator portao3_obj;
    #endregion


    void Awake()
    {
        menuAtivo = false;
        // Only Fornalha and Masmorra cache enemy references; in other scenes the fields stay null,
        // and the pause routines skip them by scene name.
        if (SceneManager.GetActiveScene().name == "Fornalha")
        {
            AssociaObjetosCorvo();
        }
        else if (SceneManager.GetActiveScene().name == "Masmorra")
        {
            AssociaObjetosFarrapo();
        }
    }

    void AssociaObjetosCorvo()
    {
        // GameObject.Find sees only active objects, so both must be active when this runs.
        // CorvoCima is switched off only after all its components are cached.
        corvoBaixo = GameObject.Find("CorvoBaixo").gameObject;
        corvoCima = GameObject.Find("CorvoCima").gameObject;

        corvoBaixoController = GameObject.Find("CorvoBaixo").gameObject.GetComponent<CorvoController>();
        corvoCimaController = GameObject.Find("CorvoCima").gameObject.GetComponent<CorvoControllerCima>();

        corvoBaixoAnimator = GameObject.Find("CorvoBaixo").gameObject.GetComponent<Animator>();
        corvoCimaAnimator = GameObject.Find("CorvoCima").gameObject.GetComponent<Animator>();

        corvoBaixoAI = GameObject.Find("CorvoBaixo").gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();
        corvoCimaAI = GameObject.Find("CorvoCima").gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();

        ataqueCorvoCima = GameObject.Find("BoladeFogoCorvoCima").gameObject.GetComponent<ParticleSystem>();
        ataqueCorvoBaixo = GameObject.Find("BoladeFogoCorvoBaixo").gameObject.GetComponent<ParticleSystem>();

        corvoCima.SetActive(false);
    }
    void AssociaObjetosFarrapo()
    {
        farrapoGameObject = GameObject.Find("Farrapo").gameObject;
        farrapoController = farrapoGameObject.GetComponent<FarrapoController>();
        farrapoAnimator = farrapoGameObject.GetComponent<Animator>();
        farrapoAI = farrapoGameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();
        farrapoAtaque = GameObject.Find("BoladeFogoFarrapo").gameObject.GetComponent<ParticleSystem>();
        farrapoAtaqueTeleporte = GameObject.Find("AtaqueTeleporteCela").gameObject.GetComponent<ParticleSystem>();

        maoSalomon_3 = GameObject.Find("Mao Salomon_3").gameObject.GetComponent<Animator>();
        portao2_obj = GameObject.Find("Portao 2_obj").gameObject.GetComponent<Animator>();
        portao3_obj = GameObject.Find("Portao 3_obj").gameObject.GetComponent<Animator>();


        // Hidden only after its components are cached, since Find could not locate it once
        // inactive.
        farrapoGameObject.SetActive(false);
    }

    void Start()
    {
        nomeCena = SceneManager.GetActiveScene();
        // The menu starts hidden whatever its state in the scene.
        menuPause.gameObject.SetActive(false);
        menuAtivo = false;
    }

    void Update()
    {
        // Escape pauses only when the menu is closed and vidaJogador is above zero. Every other
        // press, including one with zero health and the menu closed, runs the resume path.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!menuAtivo && VidaJogador.vidaJogador > 0)
            {
                Cursor.visible = false;
                AudioListener.pause = true;
                PauseCamera.SetActive(true);
                PausarInimigos();
                PausarEfeitosJogador();
                menuPause.gameObject.SetActive(true);
                Cursor.lockState = CursorLockMode.Confined;
                menuAtivo = true;
                // Time runs at a fifth of normal speed rather than stopping, so the enemy and
                // effect freezes above are what hold those objects still.
                Time.timeScale = 0.2f;

                // The listener is already paused here, so whether this sound is heard depends on
                // its AudioSource's ignoreListenerPause setting.
                FindObjectOfType<AudioManager>().Play("Todas as chaves");
            }
            else
            {
                // The Escape path unpauses audio before calling VoltarProJogo, which does not
                // reset AudioListener.pause itself.
                AudioListener.pause = false;
                VoltarProJogo();
            }
        }
    }

    /// <summary>
    /// Public, so it can run without Escape. When called that way, audio stays paused unless reset
    /// elsewhere.
    /// </summary>
    public void VoltarProJogo()
    {
        FindObjectOfType<AudioManager>().Play("Todas as chaves");
        PauseCamera.SetActive(false);
        DespausarInimigos();
        DespausarEfeitosJogador();
        // Attacks are allowed on every resume, whatever the flag held before the pause.
        CoolDownAtaque.podeAtacar = true;
        menuPause.gameObject.SetActive(false);
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        Time.timeScale = 1f;
        menuAtivo = false;
    }

    /// <summary>
    /// Branches on the name captured in Start; other scenes have no enemies to pause.
    /// </summary>
    void PausarInimigos()
    {
        if (nomeCena.name == "Fornalha")
        {
            PausaCorvo();
        }
        else if (nomeCena.name == "Masmorra")
        {
            PausaFarrapo();
        }


    }

    /// <summary>
    /// Unlike PausaCorvo there is no try block, so in Masmorra every reference cached in Awake must
    /// exist or this throws.
    /// </summary>
    void PausaFarrapo()
    {
        if (farrapoAtaque.isPlaying)
        {
            farrapoAtaque.Pause();
        }
        if (farrapoAtaqueTeleporte.isPlaying)
        {
            farrapoAtaqueTeleporte.Pause();
        }

        farrapoController.enabled = false;
        // Written to prevSpeedBaixo, the same field PausaCorvo uses for CorvoBaixo.
        prevSpeedBaixo = farrapoAnimator.speed;
        farrapoAnimator.speed = 0f;

        // These three are zeroed without saving their speed; resume sets them back to 1.
        maoSalomon_3.speed = 0f;
        portao2_obj.speed = 0f;
        portao3_obj.speed = 0f;

    }

    /// <summary>
    /// Particle systems are paused only if playing, so DespausarCorvo's isPaused checks restart
    /// just the ones this pause stopped.
    /// </summary>
    void PausaCorvo()
    {
        // An exception skips every later step in the block, so a failure on the first lookup
        // leaves both Corvo objects running, and the catch swallows it.
        try
        {

            if (ataqueCorvoBaixo.isPlaying)
            {
                ataqueCorvoBaixo.Pause();
            }
            if (ataqueCorvoCima.isPlaying)
            {
                ataqueCorvoCima.Pause();
            }
            if (corvoBaixo.activeSelf)
            {
                corvoBaixoAI.isStopped = true;
            }
            if (corvoCima.activeSelf)
            {
                corvoCimaAI.isStopped = true;
            }

            corvoCimaController.enabled = false;
            corvoBaixoController.enabled = false;

            // Each speed is saved before zeroing, so an animator running at 1.5 returns to 1.5
            // rather than to 1.
            prevSpeedBaixo = corvoBaixoAnimator.speed;
            corvoBaixoAnimator.speed = 0f;

            prevSpeedCima = corvoCimaAnimator.speed;
            corvoCimaAnimator.speed = 0f;
        }
        catch (System.Exception)
        {
            //Durante salas de teste no editor, o corvo baixo as vezes ainda nao foi gerado
        }
    }

    void DespausarInimigos()
    {
        if (nomeCena.name == "Fornalha")
        {
            DespausarCorvo();
        }
        else if (nomeCena.name == "Masmorra")
        {
            DespausarFarrapo();
        }
    }

    /// <summary>
    /// Fireballs restart only on active objects whose system is paused. Play on a paused system
    /// continues from where Pause left it.
    /// </summary>
    void DespausarCorvo()
    {
        try
        {
            if (corvoBaixo.activeSelf && ataqueCorvoBaixo.isPaused)
            {
                ataqueCorvoBaixo.Play();
            }
            if (corvoCima.activeSelf && ataqueCorvoCima.isPaused)
            {
                ataqueCorvoCima.Play();
            }
            if (corvoBaixo.activeSelf)
            {
                corvoBaixoAI.isStopped = false;
            }
            if (corvoCima.activeSelf)
            {
                corvoCimaAI.isStopped = false;
            }

            // Controllers are re-enabled unconditionally, even if something had disabled them
            // before the pause.
            corvoCimaController.enabled = true;
            corvoBaixoController.enabled = true;

            // Both fields start at 1, so a resume with no pause before it, as when Escape is
            // pressed at zero health, sets both animators to 1.
            corvoBaixoAnimator.speed = prevSpeedBaixo;
            corvoCimaAnimator.speed = prevSpeedCima;
        }
        catch (System.Exception)
        {
            //Durante salas de teste no editor, o corvo baixo as vezes ainda nao foi gerado
        }

    }

    /// <summary>
    /// Restores Farrapo's animator from prevSpeedBaixo, which PausaFarrapo wrote.
    /// </summary>
    void DespausarFarrapo()
    {
        if (farrapoAtaque.isPaused)
        {
            farrapoAtaque.Play();
        }
        if (farrapoAtaqueTeleporte.isPaused)
        {
            farrapoAtaqueTeleporte.Play();
        }

        farrapoController.enabled = true;
        farrapoAnimator.speed = prevSpeedBaixo;

        // Set to 1, not to a saved value, so these three resume at normal speed whatever they ran
        // at before.
        maoSalomon_3.speed = 1f;
        portao2_obj.speed = 1f;
        portao3_obj.speed = 1f;
    }


    /// <summary>
    /// A missing reference ends the block at that step and the empty catch hides it, so the effects
    /// after it keep running.
    /// </summary>
    void PausarEfeitosJogador()
    {
        try
        {
            // Animators freeze through speed 0; particle systems are paused only if playing,
            // matching the isPaused checks on resume.
            ampulheta.speed = 0;
            circuloCooldown.speed = 0;
            if (ataqueJogador.isPlaying)
            {
                ataqueJogador.Pause();
            }
            if (efeitoCarregaBoladeFogo.isPlaying)
            {
                efeitoCarregaBoladeFogo.Pause();
            }
            animatorCarregaBoladeFogo.speed = 0;
            if (carregapraAtacar.isPlaying)
            {
                carregapraAtacar.Pause();
            }
        }
        catch (System.Exception)
        {
        }
    }

    void DespausarEfeitosJogador()
    {
        try
        {
            // Speeds return to 1 rather than to a saved value.
            ampulheta.speed = 1;
            circuloCooldown.speed = 1;
            if (ataqueJogador.isPaused)
            {
                ataqueJogador.Play();
            }
            if (efeitoCarregaBoladeFogo.isPaused)
            {
                efeitoCarregaBoladeFogo.Play();
            }
            animatorCarregaBoladeFogo.speed = 1;
            if (carregapraAtacar.isPaused)
            {
                carregapraAtacar.Play();
            }
        }
        catch (System.Exception)
        {
        }
    }
}
