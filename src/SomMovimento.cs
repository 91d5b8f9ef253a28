/*
 * Plays footstep audio from WASD and LeftShift input. Holding Shift selects the running clip, and
 * releasing it switches back to the walking clip. Playback starts on a movement key only when
 * nothing is playing and the pause menu is closed.
 */
using UnityEngine;

public class SomMovimento : MonoBehaviour
{
    AudioSource passos;
    public AudioClip passosCaminhar;
    public AudioClip passosCorrer;
    // Start is called before the first frame update
    void Start()
    {
        passos = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.LeftShift))
        {
            // Set on every frame Shift is held, even without movement.
            gameObject.GetComponent<AudioSource>().clip = passosCorrer;

            if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D))
            {
                if (passos.isPlaying == false && PauseMenu.menuAtivo == false)
                {
                    passos.Play();
                }
            }
        }
        else if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            gameObject.GetComponent<AudioSource>().clip = passosCaminhar;
        }
        else
        {
           if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D))
            {
                if (passos.isPlaying == false && PauseMenu.menuAtivo == false)
                {
                    // The walking clip is set just before starting, so a fresh walk never reuses
                    // the running clip.
                    gameObject.GetComponent<AudioSource>().clip = passosCaminhar;
                    passos.Play();
                }
            }
        }

        // Footsteps stop as soon as no movement key is held, Shift or not.
        if ((!Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.A) && !Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.S)))
        {
            passos.Stop();
        }
    }
}
