using Audio.Sound;
using System;
using UnityEngine;

/// <summary>
/// Asset that holds the list of Sound entries, made from the Create menu.
/// </summary>
[CreateAssetMenu(menuName = "AudioAsset")]
public class AudioAssetManager : ScriptableObject
{
    public Sound[] AudioClips;
}
/// <summary>
/// Adds one AudioSource per Sound to this GameObject and keeps itself across scene loads.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance = null;

    public AudioAssetManager audioAsset;

    private void Awake()
    {
        // Only the first manager is stored in instance and builds the sources; a later copy
        // destroys itself.
        if (instance == null)
            instance = this;
        else if (instance != this)
        {
            Destroy(gameObject);
            return;
        }
        for (int i = 0; i < audioAsset.AudioClips.Length; i++)
        {
            // The source is written back onto the shared asset's entries, so they point at
            // this manager's sources.
            audioAsset.AudioClips[i].audioSource = gameObject.AddComponent<AudioSource>();
            audioAsset.AudioClips[i].audioSource.clip = audioAsset.AudioClips[i].audioClip;
            audioAsset.AudioClips[i].audioSource.volume = audioAsset.AudioClips[i].volume;
            audioAsset.AudioClips[i].audioSource.pitch = audioAsset.AudioClips[i].pitch;
            audioAsset.AudioClips[i].audioSource.loop = audioAsset.AudioClips[i].loop;

        }
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// Exact, case-sensitive match. The first entry wins when names repeat, and it returns null
    /// when none match.
    /// </summary>
    Sound GetSound(string audio)
    {
        for (int i = 0; i < audioAsset.AudioClips.Length; i++)
        {
            if (audioAsset.AudioClips[i].audioName.Equals(audio))
            {
                return audioAsset.AudioClips[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Plays an audio source with the specified name
    /// </summary>
    /// <param name="audioName"></param>
    public void Play(string audioName)
    {
        Sound sound = GetSound(audioName);
        if (sound == null)
        {
            Debug.LogWarning("No sound " + audioName + " was found ");
        }
        else
        {
            sound.audioSource.Play();
        }


    }

    /// <summary>
    /// Plays the audio source with the specified name when awake 
    /// </summary>
    /// <param name="audioName"></param>
    public void PlayOnAwake(string audioName)
    {
        Sound sound = GetSound(audioName);
        if (sound == null)
        {
            Debug.LogWarning("No sound " + audioName + " was found ");
        }
        else
        {
            // This only sets the flag and does not start playback.
            sound.audioSource.playOnAwake = true;
        }
    }

    /// <summary>
    /// Plays the clip of the audio source with the specified name once
    /// </summary>
    /// <param name="audioName"></param>
    public void PlayOneShot(string audioName)
    {
        Sound sound = GetSound(audioName);
        if (sound == null)
        {
            Debug.LogWarning("No sound " + audioName + " was found ");
        }
        else
        {
            // PlayOneShot overlaps with anything already playing on the source, using the Sound's
            // volume as the scale.
            sound.audioSource.PlayOneShot(sound.audioClip, sound.volume);

        }
    }

    /// <summary>
    /// Pause the adio
    /// </summary>
    /// <param name="audioName"></param>
    public void Pause(string audioName)
    {
        Sound sound = GetSound(audioName);
        if (sound == null)
        {
            Debug.LogWarning("No sound " + audioName + " was found ");
        }
        else
        {
            // Pause forces the volume to 0, and UnPause sets it back to the Sound's volume.
            sound.audioSource.volume = 0;
            sound.audioSource.Pause();

        }
    }

    /// <summary>
    /// Unpause the audio
    /// </summary>
    /// <param name="audioName"></param>
    public void UnPause(string audioName)
    {
        Sound sound = GetSound(audioName);
        if (sound == null)
        {
            Debug.LogWarning("No sound " + audioName + " was found ");
        }
        else
        {
            sound.audioSource.volume = sound.volume;
            sound.audioSource.UnPause();

        }
    }
}
namespace Audio.Sound
{
    [Serializable]
    public sealed class Sound
    {
        public AudioClip audioClip;
        [HideInInspector]
        public AudioSource audioSource;
        public string audioName;
        public bool loop = false;
        /// <summary>
        /// playOnAwake and priority are not copied onto the AudioSource in Awake.
        /// </summary>
        public bool playOnAwake = false;
        [Range(0f, 1f)]
        public float volume;
        [Range(0f, 2f)]
        public float pitch;
        [Range(0f, 256f)]
        public float priority;
    }
}
