using UnityEngine;

/// <summary>
/// Plays the character's music from the AudioSource beside it.
/// </summary>
public class Speaker : MonoBehaviour
{
    private AudioSource source;

    private void Awake()
    {
        source = GetComponent<AudioSource>();
        source.Play();
    }

    public void StopPlaying()
    {
        source.Stop();
    }
}
