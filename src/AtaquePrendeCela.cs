/*
 * On the first particle hit on the player since Start, moves the player to the prison marker, sets
 * its rotation to yaw -180 and plays the impact sound.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class AtaquePrendeCela : MonoBehaviour
{
    public GameObject posicaoJogadorPreso;
    public bool jaFoiPreso;
    private AudioSource impactoAtaqueTeleporte_som;
    // Start is called before the first frame update
    void Start()
    {
        jaFoiPreso = false;
        impactoAtaqueTeleporte_som = GetComponent<AudioSource>();
    }

    void OnParticleCollision(GameObject other)
    {

        if (other.CompareTag("Player") && !jaFoiPreso)
        {

            other.transform.position = posicaoJogadorPreso.transform.position;
            other.transform.eulerAngles = new Vector3(0, -180, 0);
            impactoAtaqueTeleporte_som.Play();
            // jaFoiPreso is public, so only clearing it from outside re-arms the trap.
            jaFoiPreso = true;
        }
    }

}
