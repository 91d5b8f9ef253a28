using UnityEngine;

/// <summary>
/// While the attack state plays, keeps the enemy facing the camera's horizontal position.
/// </summary>
public class VirarParaCamera : MonoBehaviour
{
    public Camera cameraToLookAt;

    void Update()
    {
        if (AnimatorIsPlaying("atacando"))
        {
            Vector3 lookAtDirection = cameraToLookAt.transform.position - transform.position;
            // Only the vertical difference is kept. Subtracting it below leaves a target at camera
            // height minus that difference, which is enemy height.
            lookAtDirection.x = lookAtDirection.z = 0;

            // Make the enemy look at reverse the look at direction.
            transform.LookAt(cameraToLookAt.transform.position - lookAtDirection);

            transform.Rotate(0, 0, 0);
        }
    }

    // Helper function for getting the current animation name
    bool AnimatorIsPlaying(string name)
    {
        // Checks base layer 0 only.
        return GetComponent<Animator>()
            .GetCurrentAnimatorStateInfo(0)
            .IsName(name);
    }
}
