using UnityEngine;

public class FPSVarinha : MonoBehaviour
{
    public Transform pescoco;

    // Update is called once per frame
    void Update()
    {
        // This copies only the neck pitch, so the wand tilts up and down with the view, while yaw
        // and roll stay as they are.
        transform.eulerAngles = new Vector3(pescoco.eulerAngles.x, this.transform.eulerAngles.y, this.transform.eulerAngles.z);
    }
}
