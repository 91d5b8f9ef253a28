using UnityEngine;

public class Rotationsky : MonoBehaviour
{

    public float RotateSpeed = 0.2f;

    // Update is called once per frame
    void Update()
    {
        
        // The angle grows with scaled time. At speed 0.2, one minute gives 12 degrees.
        RenderSettings.skybox.SetFloat("_Rotation", Time.time * RotateSpeed);

    }
}
