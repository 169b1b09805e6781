// Stand-in for Unity's AudioSource and AudioListener (Unity engine). Nothing is heard: a source holds its
// clip and settings and reads as playing from Play until Stop or Pause (or, not looping, until a clip of
// known length has run out).
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        bool _playing;
        float _started;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float spatialBlend { get; set; }
        public float spread { get; set; }
        public float time { get; set; }
        public bool isPlaying
        {
            get
            {
                if (_playing && !loop && clip != null && clip.length > 0f && Time.time - _started >= clip.length) _playing = false;
                return _playing;
            }
        }

        public void Play() { _playing = true; _started = Time.time - time; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() { _playing = false; time = 0f; }
        public void Pause() { if (!_playing) return; time = Time.time - _started; _playing = false; }
        public void UnPause() { if (_playing) return; Play(); }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
