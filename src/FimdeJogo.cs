/*
 * When a Player-tagged collider enters this trigger while the Animator's AbrePorta bool is true,
 * stops the GameManager's AudioSource, shows panelLoading and loads the next scene in build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FimdeJogo : MonoBehaviour
{
    private Animator portaAnimator;
    public GameObject panelLoading;
    public loadingtext load;
    public GameObject GameManager;
    private AudioSource GMsom;
    void Start()
    {
        GMsom = GameManager.GetComponent<AudioSource>();
        // Searches this object and then its parents, so the Animator must sit on one of them.
        portaAnimator = GetComponentInParent<Animator>();
    }

    private void OnTriggerEnter(Collider other)
    {
        
        if (other.CompareTag("Player") && portaAnimator.GetBool("AbrePorta") == true)
        {
            GMsom.Stop();
            panelLoading.SetActive(true);
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
    }

    
}
