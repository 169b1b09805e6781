using Acme.Gui.Signals;
using Acme.Signals;
using UnityEngine;
using Zenject;

namespace Other
{
    /// <summary>
    /// Start is empty, so neither the pause signal nor the audio source is used.
    /// </summary>
    public class CitySounds : MonoBehaviour
    {
        [Inject] private Pause _onPause;
        
        [SerializeField] private AudioSource _cityAudioSource;

        /// <summary>
        /// The city's sound stops while the game is paused.
        /// </summary>
        private void Start()
        {
            _onPause.Listen(pause =>
            {
                if (pause) _cityAudioSource.Pause();
                else _cityAudioSource.UnPause();
            });
        }
    }
}
