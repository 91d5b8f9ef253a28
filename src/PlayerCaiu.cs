/*
 * Moves any Player-tagged object entering this trigger to spawnPosition's position.
 */
using UnityEngine;

public class PlayerCaiu : MonoBehaviour
{
    public Transform spawnPosition;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            other.gameObject.transform.position = spawnPosition.gameObject.transform.position;
        }
    }
}
