/*
 * An asset, made from the Raft/AudioMixer menu, that holds two AudioMixers and writes one value
 * into each mixer's exposed parameter named Volume; an unassigned mixer is skipped by the
 * null-conditional call.
 */
using UnityEngine;
using UnityEngine.Audio;

namespace Other
{
    [CreateAssetMenu(fileName = "AudioMixer.asset", menuName = "Raft/AudioMixer")]
    public partial class RaftAudioMixer : UnityEngine.ScriptableObject
    {
        public AudioMixer Sounds;
        public AudioMixer Music;

        public void SetVolumeForAllMixers(float volume)
        {
            SetSoundsVolume(volume);
            SetMusicVolume(volume);
        }

        public void SetSoundsVolume(float volume)
        {
            Sounds?.SetFloat("Volume", volume);
        }
        
        public void SetMusicVolume(float volume)
        {
            Music?.SetFloat("Volume", volume);
        }
    }
}
