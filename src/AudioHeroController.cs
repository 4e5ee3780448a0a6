using UnityEngine;

/// <summary>
/// The hero's sounds: IslandRestrictions sets InWater, and the water sound plays while it holds.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioHeroController : MonoBehaviour
{
    public bool InWater;
    public AudioClip Water;

    void Update()
    {
        AudioSource source = GetComponent<AudioSource>();
        if (InWater && !source.isPlaying)
        {
            source.clip = Water;
            source.Play();
        }
        if (!InWater && source.isPlaying)
        {
            source.Stop();
        }
    }
}
