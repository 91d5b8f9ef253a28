/*
 * Fires the CameraTrigger parameter on this object's Animator when Mexecamera is called.
 */
using UnityEngine;

public class CameraAnimacao : MonoBehaviour
{
    public void Mexecamera()
    {
        GetComponent<Animator>().SetTrigger("CameraTrigger");
    }
}
