/*
 * Plays interface cues through the object's single AudioSource: each public cue method passes its
 * clip to Play, which swaps the source's clip and starts it, so a new cue replaces whatever was
 * sounding.
 */
using UnityEngine;

/// <summary>
/// Plays the interface's sounds: each cue puts its own clip on the AudioSource and plays it; Stop
/// ends the one playing (the craft loop).
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioUiController : MonoBehaviour
{
    public AudioClip Btn;
    public AudioClip BtnBubble;
    public AudioClip BtnPick;
    public AudioClip Build;
    public AudioClip Collect;
    public AudioClip Craft;
    public AudioClip Eat;
    public AudioClip Item;
    public AudioClip Keys;
    public AudioClip Portal;
    public AudioClip RemoveItem;
    public AudioClip ResourceFail;
    public AudioClip ResourceSuccess;

    /// <summary>
    /// Every cue goes through here, and the source is looked up on each call.
    /// </summary>
    void Play(AudioClip clip)
    {
        AudioSource source = GetComponent<AudioSource>();
        source.clip = clip;
        source.Play();
    }

    public void BtnPlay() { Play(Btn); }
    public void BtnBubblePlay() { Play(BtnBubble); }
    public void BtnPickPlay() { Play(BtnPick); }
    public void BuildPlay() { Play(Build); }
    public void CollectPlay() { Play(Collect); }
    public void CraftPlay() { Play(Craft); }
    public void EatPlay() { Play(Eat); }
    public void ItemPlay() { Play(Item); }
    public void KeysPlay() { Play(Keys); }
    public void PortalPlay() { Play(Portal); }
    public void RemoveItemPlay() { Play(RemoveItem); }
    public void ResourceFailPlay() { Play(ResourceFail); }
    public void ResourceSuccessPlay() { Play(ResourceSuccess); }

    /// <summary>
    /// Stops whatever clip was last started, not a particular cue: if another cue has replaced the
    /// craft loop, this silences that cue instead.
    /// </summary>
    public void Stop()
    {
        GetComponent<AudioSource>().Stop();
    }
}
