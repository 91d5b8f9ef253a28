/*
 * Mirrors gaze state into an Animator: the iGazeReceiver callbacks set a flag, and each Update
 * copies that flag into the OlhouLivro bool on livro.
 */
using UnityEngine;

public class AbreLivroGaze : MonoBehaviour, iGazeReceiver
{
    private bool isGazingUpon;

    public Animator livro;
    // Update is called once per frame
    void Update()
    {
        if(isGazingUpon)
        {
            livro.SetBool("OlhouLivro", true);
        }
        else
        {
            livro.SetBool("OlhouLivro", false);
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

   
}
