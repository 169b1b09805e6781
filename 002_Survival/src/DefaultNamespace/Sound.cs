using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Plays one of the game's sounds (Resources/Sounds/name) on a source of its own, handed back.
    /// </summary>
    public static class Sound
    {
        public static AudioSource Play(string sound)
        {
            var source = new GameObject("Sound " + sound).AddComponent<AudioSource>();
            source.clip = Resources.Load<AudioClip>("Sounds/" + sound);
            source.Play();
            return source;
        }

        public static void SetLoop(this AudioSource source, bool loop) => source.loop = loop;
    }

    public static class SoundsList
    {
        public const string BookHighlight = "BookHighlight";
    }
}
