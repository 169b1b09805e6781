using UnityEngine;

namespace Survival.Game.Audio
{
    /// <summary>
    /// The interface's common sounds (a click, a window closing), played by buttons before their
    /// listener. The clips are loaded by name from Resources/Sounds and played on one source kept
    /// across scenes.
    /// </summary>
    public static class CommonAudio
    {
        private static AudioSource _source;

        public static void PlayClick()
        {
            Play("Click");
        }

        public static void PlayClose()
        {
            Play("Close");
        }

        public static void PlayFps()
        {
            Play("Fps");
        }

        public static void PlayMusic()
        {
            Play("Music");
        }

        public static void PlaySound()
        {
            Play("Sound");
        }

        private static void Play(string clip)
        {
            if (_source == null)
            {
                var holder = new GameObject(nameof(CommonAudio));
                Object.DontDestroyOnLoad(holder);
                _source = holder.AddComponent<AudioSource>();
            }

            _source.PlayOneShot(Resources.Load<AudioClip>("Sounds/" + clip));
        }
    }
}
