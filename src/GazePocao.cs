/*
 * While the reticle is active, casts a 4-unit ray from this object along -forward. The potion text
 * shows only when the hit collider is tagged Pocao or Coletavel. In every other case, including a
 * miss or a hidden reticle, the text is hidden.
 */
using UnityEngine;

public class GazePocao : MonoBehaviour, iGazeReceiver
{
    public GameObject textoPocao;
    public GameObject mira;
    private bool isGazingUpon;

    private RaycastHit hit;



    // Update is called once per frame
    void Update()
    {
        if (mira.activeSelf)
        {
            // The ray runs backward along -forward, the same way as the red gizmo line.
            if (Physics.Raycast(transform.position, -transform.forward, out hit, 4f))
            {
                // The debug line is only 1 unit long and doesn't show the full 4-unit reach.
                Debug.DrawRay(transform.position, -transform.forward, Color.yellow);
                if (hit.collider.tag == "Pocao" || hit.collider.tag == "Coletavel")
                {
                    textoPocao.SetActive(true);

                }
                else { textoPocao.SetActive(false); }
            }
            else { textoPocao.SetActive(false); }
        }
        else
        {
            textoPocao.SetActive(false);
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

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawLine(transform.position, transform.position - transform.forward);
    }
}
