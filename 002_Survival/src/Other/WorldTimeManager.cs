/*
 * Keeps the world clock and the player's total play time in observables that others read. SetTime
 * loads both from a save, AddDay moves the world clock, and each Step adds the step's delta time
 * to play time unless paused. The world clock does not advance in Step.
 */
using Observer;
using Observer.Interfaces;
using Observer.Models;
using Other.ScriptableObject;
using Save.Models;
using Spreadsheets.Stepables;

namespace Other
{
    public class WorldTimeManager : IStepable
    {
#region Fields

        private readonly ObserverManager _observerManager;
        private readonly WorldTime _worldTime;
        private readonly Observable<float> _observableCurrentTime;
        private readonly Observable<float> _observableTotalPlayerTime;

        private float _endAcceleratedTime;
        private float _previousSpeedTime;
        private float _accererator;

        private float _currentTime
        {
            get => _observableCurrentTime.Value;
            // Written through SetValue on the observable rather than by assigning Value.
            set => _observableCurrentTime.SetValue(value);
        }

        private float _liveTime
        {
            get => _observableTotalPlayerTime.Value;
            set => _observableTotalPlayerTime.SetValue(value);
        } 

#endregion

#region PublicMethods

        public void SetTime(PlayerJson player)
        {
            _currentTime = player.CurrentWorldTime;
            _liveTime = player.TotalPlayerTime;
        }

        /// <summary>
        /// Truncates to the whole day number, then adds partDay: 3.7 with the default 1 gives 4.0,
        /// and 3.7 with 0.25 gives 3.25.
        /// </summary>
        public void AddDay(float partDay = 1)
        {
            _currentTime = (int) _currentTime + partDay;
        }

#endregion

#region IStepable

        public bool IsPaused { get; private set; }

        public void Step()
        {
            if (IsPaused)
                return;

            // Reset on every unpaused step before play time is advanced.
            _endAcceleratedTime = 0f;

            _liveTime += (float)StepManager.DeltaTime;
        }

#endregion
    }
}
