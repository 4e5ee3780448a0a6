using UnityEngine;

/// <summary>
/// Plays the scene's music; once isFadeOut is set (a scene change), the volume falls to 0 over
/// FadeTime and the music stops.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioMusicController : MonoBehaviour
{
    public bool isFadeOut;
    public float FadeTime = 1f;

    void Start()
    {
        GetComponent<AudioSource>().Play();
    }

    void Update()
    {
        AudioSource source = GetComponent<AudioSource>();
        if (isFadeOut && source.isPlaying)
        {
            source.volume -= Time.deltaTime / FadeTime;
            if (source.volume <= 0f)
            {
                source.volume = 0f;
                source.Stop();
            }
        }
    }
}
