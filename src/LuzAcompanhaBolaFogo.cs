/*
 * Each frame that the fireball's particle system is playing, moves this object to its position;
 * both branches leave the object active.
 */
using UnityEngine;

public class LuzAcompanhaBolaFogo : MonoBehaviour
{
    public GameObject bolaDeFogo;

    void Update()
    {
        if (bolaDeFogo.GetComponent<ParticleSystem>().isPlaying)
        {
            gameObject.SetActive(true);
            transform.position = bolaDeFogo.GetComponent<Transform>().position;
        }
        else
        {
            gameObject.SetActive(true);
        }
    }
}
