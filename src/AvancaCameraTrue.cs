/*
 * Sets the static flag that NextScene.FixedUpdate polls to start moving its object along z.
 */
using UnityEngine;

public class AvancaCameraTrue : MonoBehaviour
{
    void AvancaCamera()
    {
        NextScene.avancaCamera = true;
    }
}
