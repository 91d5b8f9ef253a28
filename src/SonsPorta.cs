/*
 * Plays the AbrePorta or FechaPorta sound only when this object's Animator AbrePorta bool is set
 * or cleared respectively.
 */
using UnityEngine;

public class SonsPorta : MonoBehaviour
{
    public void SomAbrePorta()
    {
        if (GetComponent<Animator>().GetBool("AbrePorta")){
            FindObjectOfType<AudioManager>().Play("AbrePorta");
        }
    }
    public void FechaPorta()
    {
        if (!GetComponent<Animator>().GetBool("AbrePorta"))
        {
            FindObjectOfType<AudioManager>().Play("FechaPorta");
        }
    }
}
