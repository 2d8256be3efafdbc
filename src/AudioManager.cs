using UnityEngine;

/// <summary>
/// Plays the game's clips through the AudioSource on its object: 3 card played, 5 intro, 6 card
/// refused.
/// </summary>
public class AudioManager : MonoSingleton<AudioManager>
{
    public AudioClip[] clips;
    AudioSource audioSource;

    // Fetched in Awake, since the camera plays the intro from its own Start.
    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void PlayAudio(int i)
    {
        audioSource.PlayOneShot(clips[i]);
    }
}
