using System;
using UnityEngine;
using Zenject;

namespace Acme.Gui.Signals
{
    /// <summary>
    /// Pause asked for by windows: setting IsPaused raises OnPause and fires the Pause signal when
    /// the value changes; SetTimePause also stops or restarts game time.
    /// </summary>
    public class PauseSettings
    {
        [Inject(Optional = true)] private Pause _pause;

        private bool _isPaused;

        public event Action<bool> OnPause;

        public bool IsPause => _isPaused;

        public bool IsPaused
        {
            get => _isPaused;
            set
            {
                if (_isPaused == value)
                    return;
                _isPaused = value;
                OnPause?.Invoke(value);
                _pause?.Fire(value);
            }
        }

        public void SetTimePause(bool pause)
        {
            Time.timeScale = pause ? 0f : 1f;
            IsPaused = pause;
        }

        /// <summary>
        /// Fired with the game's settings when the pause window changes them.
        /// </summary>
        public event Action<Setting.Models.GameSettings> OnSettings;

        public void Execute(Setting.Models.GameSettings settings) => OnSettings?.Invoke(settings);
    }
}
