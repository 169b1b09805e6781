using System;
using Acme.Signals;
using UnityEngine;
using Zenject;

namespace Installers
{
    /// <summary>
    /// Fired by GameTimer when one of its timers runs out, with the timer's id and whether it was
    /// a timer kept out of the save. It also keeps the game clock (DeltaTime, in seconds) that
    /// runs while the game is not stopped by Stop, and the session's end signal.
    /// </summary>
    public class EndGameTimer : AbstractSignal<int, bool>, ITickable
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

        public class SessionTimer : AbstractSignal<int>
        {
        }
    }
}
