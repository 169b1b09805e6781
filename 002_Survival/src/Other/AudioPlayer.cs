/*
 * Plays one clip at a time on the AudioSource that RequireComponent guarantees and Awake caches,
 * and every Play variant stops current playback first, so calls cut each other off. A clip comes
 * either from static sound data looked up by uid, with its stored volume, pitch and spatial blend,
 * or straight from the caller.
 */
using Survival.StaticData;
using UnityEngine;

namespace Other
{
    [RequireComponent(typeof(AudioSource))]
    public class AudioPlayer : MonoBehaviour, Survival.Scripts.Audio.IAudioPlayer
    {
        public string ClipName { get; private set; }        
        public bool IsPlay => _source.isPlaying;

        private AudioSource _source;

        public void Awake()
        {
            _source = GetComponent<AudioSource>();
        }

        public void Play(string uid)
        {
            if (_source.isPlaying)
            {
                _source.Stop();
            }

            Data.Clip clip = Locator.Get<StaticDataService>().GetSound(uid);

            // Integer Random.Range excludes the upper bound, so any index of Clips can be picked;
            // an empty list fails here.
            int rnd = UnityEngine.Random.Range(0, clip.Clips.Count);
            _source.clip = clip.Clips[rnd];

            _source.volume = clip.Volume;
            _source.pitch = clip.Pitch;
            _source.spatialBlend = clip.SpatialBlend;
            _source.Play();
        }

        public void Play(AudioClip clip)
        {
            if (_source.isPlaying)
            {
                _source.Stop();
            }

            // Volume, pitch and spatial blend stay as the last call left them.
            _source.clip = clip;
            
            _source.Play();
        }

        public void PlayRandom(AudioClip[] clips)
        {
            if (_source.isPlaying)
            {
                _source.Stop();
            }

            int rnd = UnityEngine.Random.Range(0, clips.Length);
            _source.clip = clips[rnd];

            // Float Range includes both ends, so each play gets a volume from 0.1 to 1 and a pitch
            // from 0.7 to 1.3.
            _source.volume = UnityEngine.Random.Range(0.1f, 1f);
            _source.pitch = UnityEngine.Random.Range(0.7f, 1.3f);
            _source.Play();
        }

        /// <summary>
        /// Turns the player's sound on or off (the main screen turns it off).
        /// </summary>
        public void SetSound(bool on)
        {
            _source.mute = !on;
        }

        /// <summary>
        /// The sound of a thing consumed.
        /// </summary>
        public const string UseConsummable = "UseConsummable";
    }
}
