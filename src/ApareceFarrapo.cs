/*
 * Plays a laugh and raises a static flag the first time the player enters this trigger. Start
 * clears the flag, so it reads false again after a reload.
 */
using UnityEngine;

public class ApareceFarrapo : MonoBehaviour
{
    private bool trigger = true;
    public static bool playerEntrouCela;

    private void Start()
    {
        playerEntrouCela = false;
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("Player") && trigger)
        {
            trigger = false;
            playerEntrouCela = true;
            FindObjectOfType<AudioManager>().Play("RisadaCorvoCela");

        }

    }
}
