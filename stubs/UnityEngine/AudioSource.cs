// Stands in for the Unity engine's AudioSource. With no sound device, what it plays is kept as
// state: the clip while isPlaying, and each one-shot still sounding in oneShots.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Component
    {
        public AudioClip clip;
        public readonly List<(AudioClip clip, float volume)> oneShots = new List<(AudioClip clip, float volume)>();

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }

        /// <summary>
        /// Plays the clip beside whatever is already sounding.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            oneShots.Add((clip, volumeScale));
        }

        public void Stop()
        {
            isPlaying = false;
            oneShots.Clear();
        }
    }
}
