using UnityEngine;

/// <summary>
/// On the player's camera: casts a ray along its forward every frame and tells the iGazeReceiver
/// scripts of the object it hits when the gaze arrives and when it leaves. Hitting nothing counts
/// as looking at nothing.
/// </summary>
public class RayCastCamera : MonoBehaviour
{
    RaycastHit hit;
    GameObject objetoOlhado;

    // Update is called once per frame
    void Update()
    {
        GameObject olhado = null;
        if (Physics.Raycast(transform.position, transform.forward, out hit))
        {
            olhado = hit.collider.gameObject;
        }

        if (olhado != objetoOlhado)
        {
            if (objetoOlhado != null)
            {
                foreach (iGazeReceiver receptor in objetoOlhado.GetComponents<iGazeReceiver>())
                {
                    receptor.NotGazingUpon();
                }
            }
            if (olhado != null)
            {
                foreach (iGazeReceiver receptor in olhado.GetComponents<iGazeReceiver>())
                {
                    receptor.GazingUpon();
                }
            }
            objetoOlhado = olhado;
        }
    }
}
