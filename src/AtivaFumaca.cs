/*
 * Plays or stops one of two particle effects depending on whether planoFimJogo is active, and
 * keeps the collider of this object's fifth child enabled exactly while fumacaPreta is playing.
 */
using UnityEngine;

public class AtivaFumaca : MonoBehaviour
{
    public ParticleSystem fumacaPorta, fumacaPreta;
    public GameObject planoFimJogo;
    private Transform planoFimJogoErrado;
    private Collider cd;
    // Start is called before the first frame update
    void Start()
    {
        // GetChild(4) is the fifth child by index, so this object needs at least five children or
        // Start throws.
        planoFimJogoErrado = gameObject.transform.GetChild(4);
        cd = planoFimJogoErrado.GetComponent<Collider>();
        fumacaPorta.GetComponent<ParticleSystem>();
        fumacaPreta.GetComponent<ParticleSystem>();
    }

    public void AtivaFumacaPorta()
    {
        if (planoFimJogo.activeSelf)
        {
            fumacaPorta.Play();
        }
        else if (!planoFimJogo.activeSelf)
        {
            fumacaPreta.Play();
        }
    }

    /// <summary>
    /// Polled every frame, so the collider tracks fumacaPreta's play state without any separate
    /// callback.
    /// </summary>
    void Update()
    {
        if (fumacaPreta.isPlaying == true)
        {
            cd.enabled = true;
        }
        else if (fumacaPreta.isPlaying == false)
        {
            cd.enabled = false;
        }
    }




    /// <summary>
    /// Uses the same activeSelf test as AtivaFumacaPorta, so it stops the effect that call started
    /// as long as planoFimJogo has not changed in between.
    /// </summary>
    public void DesativaFumacaPorta()
    {
        if (planoFimJogo.activeSelf)
        {
            fumacaPorta.Stop();
        }
        else if (!planoFimJogo.activeSelf)
        {
            fumacaPreta.Stop();
        }
    }
}
