using UnityEngine;

/// <summary>
/// The enemies' sounds: AttentionPlay is the cue of an enemy that has noticed the hero.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioEnemyController : MonoBehaviour
{
    public AudioClip Attention;

    public void AttentionPlay()
    {
        AudioSource source = GetComponent<AudioSource>();
        source.clip = Attention;
        source.Play();
    }
}
