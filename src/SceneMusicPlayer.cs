/*
 * At Start, picks a clip from SceneMusic by the active scene's build index, element 0 for index 5
 * and element 1 for index 4, and plays it on this object's AudioSource; other scenes play nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneMusicPlayer : MonoBehaviour
{
    public static SceneMusicPlayer instance = null;

    AudioSource thisSource;

    public AudioClip[] SceneMusic;

    void Start()
    {
        AudioSource otherSource = GetComponent<AudioSource>();

        thisSource = this.gameObject.GetComponent<AudioSource>();

        int sceneIndex = SceneManager.GetActiveScene().buildIndex;

        if (sceneIndex == 5)
        {
            otherSource.clip = SceneMusic[0];
            otherSource.Play();
        }

        if (sceneIndex == 4)
        {
            otherSource.clip = SceneMusic[1];
            otherSource.Play();
        }
    }
}
