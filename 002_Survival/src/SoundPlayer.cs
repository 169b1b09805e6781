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
}
