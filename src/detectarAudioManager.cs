using UnityEngine;

/// <summary>
/// Checks, on wake, for an object named AudioManager so that copies can be removed after scene
/// loads.
/// </summary>
public class detectarAudioManager : MonoBehaviour
{

    void Awake() {
        if(gameObject.name == "AudioManager"){
            if (GameObject.Find("AudioManager") != null)
            {
                Destroy(this.gameObject);
            }
        }else
        {
            Debug.Log("faz nada");
        }
    }
}
