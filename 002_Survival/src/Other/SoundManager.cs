using UnityEngine;

namespace Other
{
    /// <summary>
    /// Plays the world's one-off sounds (a door opening) from one source.
    /// </summary>
    public static class SoundManager
    {
        public const string DOOR_OPEN = "Sounds/DoorOpen";

        private static AudioSource _source;

        public static void PlayDoorOpen() => Play(Resources.Load<AudioClip>(DOOR_OPEN));

        private static void Play(AudioClip clip)
        {
            if (_source == null)
                _source = new GameObject(nameof(SoundManager)).AddComponent<AudioSource>();

            _source.PlayOneShot(clip);
        }
    }
}
