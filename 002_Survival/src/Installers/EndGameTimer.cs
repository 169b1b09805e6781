using System;
using Survival.Signals;
using UnityEngine;
using Zenject;

namespace Installers
{
    /// <summary>
    /// A game timer with this id ended; the flag is the timer's NotSavedTimer. It also keeps the
    /// game clock (DeltaTime, in seconds) that runs while the game is not stopped by Stop, and the
    /// session's end signal.
    /// </summary>
    public class EndGameTimer : Signal<int, bool>, ITickable
    {
        private bool _stopped;

        /// <summary>
        /// Fired with the id of a session timer when the session it counts ends.
        /// </summary>
        public readonly SessionTimer EndSessionTimer = new SessionTimer();

        /// <summary>
        /// Seconds the game clock has run; it stands still between Stop and Start.
        /// </summary>
        public float DeltaTime { get; private set; }

        /// <summary>
        /// When a station upgrade last reset the visitors' wait.
        /// </summary>
        public DateTime VisitorResetDateTime { get; private set; }

        public void Start()
        {
            _stopped = false;
        }

        public void Stop()
        {
            _stopped = true;
        }

        public void UpdateVisitorResetDateTime()
        {
            VisitorResetDateTime = DateTime.Now;
        }

        public void Tick()
        {
            if (_stopped)
                return;

            DeltaTime += Time.deltaTime;
        }

        public class SessionTimer : Signal<int>
        {
        }
    }
}
