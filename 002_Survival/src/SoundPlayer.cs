using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the game's effect sounds, one clip for each GameSounds value.
/// </summary>
public class SoundPlayer : MonoBehaviour
{
    [SerializeField] private AudioSource _source;
    [SerializeField] private List<AudioClip> _effects;

    public void PlayEffect(GameSounds sound)
    {
        if ((int)sound < _effects.Count)
            _source.PlayOneShot(_effects[(int)sound]);
    }

    private static SoundPlayer _instance;

    /// <summary>
    /// The game's one sound player, kept across scenes.
    /// </summary>
    public static SoundPlayer Instance
    {
        get
        {
            if (_instance == null)
            {
                var holder = new GameObject(nameof(SoundPlayer));
                DontDestroyOnLoad(holder);
                _instance = holder.AddComponent<SoundPlayer>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Plays the clip once on the given source at the volume and pitch.
    /// </summary>
    public void PlaySound(Other.MusicType type, AudioClip clip, AudioSource source, float volume = 1f, float pitch = 1f)
    {
        source.pitch = pitch;
        source.PlayOneShot(clip, volume);
    }
}
