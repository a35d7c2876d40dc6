/*
 * Plays the door-opening clip through this object's AudioSource, which Awake caches for PlaySound.
 */
using UnityEngine;

public class DoorSound : MonoBehaviour
{

    public GameObject Speaker;
    public AudioClip doorOpeningSound;
    private AudioSource source;

    private void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    //Play the sound
    public void PlaySound()
    {
        // PlayOneShot layers repeated calls.
        source.PlayOneShot(doorOpeningSound, 1);
    }
}
