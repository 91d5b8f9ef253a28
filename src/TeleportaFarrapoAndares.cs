/*
 * Floor flag read from the parent by both teleport triggers. It is true after the downward
 * teleport and false after the upward one.
 */
using UnityEngine;

public class TeleportaFarrapoAndares : MonoBehaviour
{
    public bool andarBaixo = true;
}
