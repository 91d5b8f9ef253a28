/*
 * Static singleton exposing the player object; the last instance whose Awake runs is kept.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    public static PlayerManager instance;

    public GameObject player;


    void Awake()
    {
        instance = this;
    }
}
