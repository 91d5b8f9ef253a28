/*
 * Serializable settings for one named clip: volume and pitch with their variance, looping, and a
 * mixer group.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;

[System.Serializable]
public class Sound
{

    public string name;


    public AudioClip clip;

    [Range(0f, 1f)]
    public float volume = .75f;
    [Range(0f, 1f)]
    public float volumeVariance = .1f;

    [Range(.1f, 3f)]
    public float pitch = 1f;
    [Range(0f, 1f)]
    public float pitchVariance = .1f;

    public bool loop = false;

    public AudioMixerGroup mixerGroup;

    /// <summary>
    /// Hidden from the inspector, so this source isn't set there.
    /// </summary>
    [HideInInspector]
    public AudioSource source;


}
