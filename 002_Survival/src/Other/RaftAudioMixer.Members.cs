using UnityEngine;

namespace Other
{
    public partial class RaftAudioMixer
    {
        private float _volumeBeforePause = -1f;

        /// <summary>The application's master volume, 0 to 1.</summary>
        public float ApplicationVolume => AudioListener.volume;

        /// <summary>
        /// Sets the master volume; the volume it had is kept for ReStoreAfterPause (an ad mutes the
        /// game this way).
        /// </summary>
        public void SetMasterVolume(float volume)
        {
            if (_volumeBeforePause < 0f)
                _volumeBeforePause = AudioListener.volume;
            AudioListener.volume = volume;
        }

        /// <summary>Gives back the master volume kept by SetMasterVolume.</summary>
        public void ReStoreAfterPause()
        {
            if (_volumeBeforePause < 0f)
                return;
            AudioListener.volume = _volumeBeforePause;
            _volumeBeforePause = -1f;
        }
    }
}
