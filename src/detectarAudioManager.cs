using UnityEngine;

/// <summary>
/// Checks, on wake, whether another AudioManager already exists, so that the copy named
/// AudioManager can be removed after scene loads.
/// </summary>
public class detectarAudioManager : MonoBehaviour
{

    void Awake() {
        if(gameObject.name == "AudioManager"){
            if (FindObjectsOfType<AudioManager>().Length > 1)
            {
                Destroy(this.gameObject);
            }
        }else
        {
            Debug.Log("faz nada");
        }
    }
}
