/*
 * Component with empty Start and Update, so attaching it adds no per-frame behavior.
 */
using UnityEngine;

public class ARFoundationPlacement : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
