/*
 * Gives each entry of sounds its own AudioSource on this object at Awake, routed through
 * mixerGroup, then plays entries by name with a random spread on volume and pitch. It also stores
 * chavesColetadas at Awake, so PegouChave plays at a higher pitch once the count has risen above
 * that starting value.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;
using TMPro;

public class AudioManager : MonoBehaviour
{
    int numChaveInicial;
    public static AudioManager instance;
    public AudioMixerGroup mixerGroup;
    public Sound[] sounds;

    private void Awake()
    {
        numChaveInicial = ChavesColetadas.chavesColetadas;
        foreach(Sound s in sounds)
        {
            s.source = this.gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.loop = s.loop;
            s.source.outputAudioMixerGroup = mixerGroup;
        }
    }

    public void Play (string sound)
    {
        // Array.Find returns the first entry with a matching name, so a duplicate name never
        // plays, and no match returns null.
        Sound s = Array.Find(sounds, item => item.name == sound);
        if(s == null)
        {
            Debug.LogWarning("Sound: " + sound + " not found!");
            return;
        }
        // With volume 1 and volumeVariance 0.2 the factor falls between 0.9 and 1.1, so each play
        // lands in that range.
        s.source.volume = s.volume * (1f + UnityEngine.Random.Range(-s.volumeVariance / 2f, s.volumeVariance / 2f));
        s.source.pitch = s.pitch * (1f + UnityEngine.Random.Range(-s.pitchVariance / 2f, s.pitchVariance / 2f));

        if (sound == "PegouChave" && ChavesColetadas.chavesColetadas > numChaveInicial)
        {
            s.source.pitch = s.pitch * (1.25f + UnityEngine.Random.Range(-s.pitchVariance / 2f, s.pitchVariance / 2f));
        }
        s.source.Play();
    }
}
