/*
 * Component that only exposes one Transform slot, m_HitTransform, for assignment in the Inspector.
 */
using UnityEngine;

public class ARKitPlacement : MonoBehaviour
{
    public Transform m_HitTransform;
}
