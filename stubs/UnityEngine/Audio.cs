// Stand-in for Unity's audio (not Unity's code): sources keep what they were told to play; nothing sounds.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        int samples, frequency;

        /// <summary>Seconds; 0 when the clip was made without samples (it then plays until stopped).</summary>
        public float length => frequency > 0 ? samples / (float)frequency : 0;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, samples = lengthSamples, frequency = frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute, loop, playOnAwake = true;
        public float volume = 1, pitch = 1;
        bool playing, paused;
        float startedAt, playedBefore;

        /// <summary>Every clip passed to PlayOneShot, in order.</summary>
        public List<AudioClip> OneShots { get; } = new List<AudioClip>();

        public bool isPlaying =>
            playing && !paused && (loop || clip.length <= 0 || playedBefore + Time.unscaledTime - startedAt < clip.length);

        public void Play()
        {
            if (clip == null) return;
            playing = true;
            paused = false;
            playedBefore = 0;
            startedAt = Time.unscaledTime;
        }

        public void Stop() => playing = paused = false;

        public void Pause()
        {
            if (!isPlaying) return;
            paused = true;
            playedBefore += Time.unscaledTime - startedAt;
        }

        public void UnPause()
        {
            if (!paused) return;
            paused = false;
            startedAt = Time.unscaledTime;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale) => OneShots.Add(clip);
    }
}
