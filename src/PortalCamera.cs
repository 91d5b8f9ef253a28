/*
 * Places this camera at the same offset from portal as the player camera has from otherPortal. It
 * then turns the player's view direction about world up by the angle between the two portals.
 */
using UnityEngine;

public class PortalCamera : MonoBehaviour
{
    public Transform playerCamera;

    public Transform portal;
    public Transform otherPortal;

    // Update is called once per frame
    void Update()
    {

        Vector3 playerOffsetFromPortal = playerCamera.position - otherPortal.position;
        transform.position = portal.position + playerOffsetFromPortal;

        // Quaternion.Angle gives an unsigned angle from 0 to 180, so portals 90 degrees apart
        // rotate the view by 90 degrees about Y, always in the same sense.
        float angularDifferenceBetweenPortal = Quaternion.Angle(portal.rotation, otherPortal.rotation);

        Quaternion portalRotationalDifference = Quaternion.AngleAxis(angularDifferenceBetweenPortal, Vector3.up);
        Vector3 newCameraDirection = portalRotationalDifference * playerCamera.forward;
        transform.rotation = Quaternion.LookRotation(newCameraDirection, Vector3.up);
    }
}
