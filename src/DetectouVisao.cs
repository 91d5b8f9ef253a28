/*
 * Measures how long this Porta-tagged object is gazed at, with GazingUpon and NotGazingUpon
 * toggling the state. After 1.6 seconds it plays PortaAndando once, hides pointerJogador, sets
 * OlhouPorta and raises the shared ObjetoSelecionado.selecionouPorta flag. When the gaze stops,
 * the counter drains back at the same rate.
 */
using UnityEngine;

public class DetectouVisao : MonoBehaviour, iGazeReceiver
{
    private bool isGazingUpon = false;
    public float counter;

    Animator porta;
    public GameObject planoPreto;
    public ParticleSystem fumaca;
    public ParticleSystem fumaca2;

    /// <summary>
    /// Set once the sound has played, so later frames past the threshold don't replay it.
    /// </summary>
    bool portaAndandoNaoTocou;
    public GameObject pointerJogador;
    private Color startcolor;

    void Start()
    {
        counter = 0;
        portaAndandoNaoTocou = false;
        porta = GetComponent<Animator>();
    }

    void Update()
    {
        // Once any object has set selecionouPorta, every instance falls into the draining branch.
        if (isGazingUpon && tag == "Porta" && !ObjetoSelecionado.selecionouPorta)
        {
            PortaAnimacao();
        }
        else
        {
            if (counter > 0)
            {
                // Drains one unit per second: a reading of 0.5 reaches zero about half a second
                // after the gaze leaves, and a dip below zero is clamped on the next frame.
                counter -= 1f * Time.deltaTime;
            }
            else
            {
                counter = 0;
            }
        }
    }
    public void GazingUpon()
    {
        isGazingUpon = true;
    }

    public void NotGazingUpon()
    {
        isGazingUpon = false;
    }

    void PortaAnimacao()
    {
        counter += 1f * Time.deltaTime;
        // From zero this takes 1.6 seconds; a gaze broken at 1.0 and resumed 0.4 seconds later
        // restarts at 0.6 and needs one more second.
        if (counter >= 1.6f)
        {
            if (!portaAndandoNaoTocou)
            {
                TocaPortaAndando();
            }
            pointerJogador.SetActive(false);
            porta.SetBool("OlhouPorta", true);
            ObjetoSelecionado.selecionouPorta = true;
        }
    }

    void TocaPortaAndando()
    {
        FindObjectOfType<AudioManager>().Play("PortaAndando");
        portaAndandoNaoTocou = true;
    }

    void AbrirPorta()
    {
        fumaca.Play();
        fumaca2.Play();
        planoPreto.SetActive(false);
    }
}
