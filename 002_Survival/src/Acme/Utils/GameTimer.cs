/*
 * Keeps countdown timers with integer ids, stores their durations and start points in
 * milliseconds, and persists the whole list as JSON through the data service. Unity's Start loads
 * the list and subscribes to pause, so the public methods need it to have run first. Expiry is
 * detected both by Update and by GetTime, and either path fires EndGameTimer, deletes the timer
 * and saves. Pausing rewrites every timer's bookkeeping so paused time is not counted. A separate
 * coroutine path runs per-second callbacks.
 */
using System;
using System.Collections.Generic;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Signals;
using Installers;
using Spreadsheets.Time;
using UnityEngine;
using Zenject;

namespace Acme.Utils
{
    public class GameTimer : MonoBehaviour
    {
        [Inject] private IDataService _dataService;
        [Inject] private Pause _onPause;
        [Inject] private EndGameTimer _endGameTimer;
        [Inject] private DateTimeProvider _timeProvider;

        private const string SAVE_KEY = "gametimers.timersforsave";
        /// <summary>
        /// Stored as Scene for timers started with forAllScenes; other timers store null.
        /// </summary>
        private const string ALLSCENES_KEY = "@All";

        /// <summary>
        /// Null until Start runs, so earlier calls throw.
        /// </summary>
        private GameTimers _timers;
        
        public bool IsPause { get; private set; }

        /// <summary>
        /// For timers without pause, PauseTime is folded into StartTime; Save then writes the
        /// adjusted list.
        /// </summary>
        private void Start()
        {
            _timers = new GameTimers();
            Load();
            foreach (var t in _timers.Timers)
            {
                if(!t.WithPause)
                    t.StartTime += t.PauseTime;
            }
            
            Save();
            _onPause.Listen(OnPause);
        }

        public int Start(float seconds, bool withPause = true, bool forAllScenes = false)
        {
            // Seconds become milliseconds with truncation: 1.5 gives 1500, and 0.0005 gives 0.
            var id = _timers.Add((long)(seconds * 1000), withPause, forAllScenes, GetSecondsNow());
            Save();
            return id;
        }

        /// <summary>
        /// Add always sets NotSavedTimer to false, so this timer is written by the next Save from
        /// any other call.
        /// </summary>
        public int StartWithoutSave(float seconds, bool withPause = true, bool forAllScenes = false)
        {
            var id = _timers.Add((long)(seconds * 1000), withPause, forAllScenes, GetSecondsNow());
            return id;
        }

        public float GetTime(int id)
        {
            var timer = GetTimer(id);
            if (timer == null) return -1f;
            // Elapsed seconds are now minus start minus paused time, all in milliseconds: now
            // 10000, start 2000, paused 3000 gives 5.
            // While paused PauseTime already holds the elapsed milliseconds.
            var t = IsPause
                ? timer.PauseTime / 1000f
                : (float) (GetSecondsNow() - timer.StartTime - timer.PauseTime) / 1000f;
            // Expiry ends the timer (event, delete, save) and returns 0.
            if (t >= timer.Seconds / 1000f)
            {
                EndTimer(id);
                return 0;
            }
            return t;
        }
        
        public int GetTimeInInteger(int id)
        {
            // Math.Round rounds halves to even: 2.5 gives 2, and -1 for an unknown id stays -1.
            return (int)Math.Round(GetTime(id));
        }

        public float GetRemainingTime(int id)
        {
            // Captured before GetTime, which may delete the timer, so the reference check can
            // detect expiry and return 0. Seconds 10000 with 4 elapsed gives 6. The id must exist,
            // because Seconds is read before any null check.
            var timer = GetTimer(id);
            var seconds = (float)timer.Seconds / 1000f;
            var time = GetTime(id);
            return GetTimer(id) != timer ? 0f : seconds - time;
        }
        
        public int GetRemainingTimeInInteger(int id)
        {
            return (int)Math.Round(GetRemainingTime(id));
        }

        private GameTime GetTimer(int id)
        {
            var index = _timers.Timers.FindIndex(x => x.Id == id);
            if (index == -1) return null;
            return _timers.Timers[index];
        }

        private void EndTimer(int id)
        {
            // Fires the event with the id and its flag, then deletes and saves.
            foreach (var timer in _timers.Timers)
            {
                if(timer.Id != id) continue;
                
                _endGameTimer.Fire(id, timer.NotSavedTimer);
                _timers.Delete(id);
                Save();
                break;
            }
        }

        private void Update()
        {
            if (IsPause) return;
            
            var timers = _timers.Timers;
            // Count is cached while EndTimer shrinks the list, so the guard stops the loop early.
            // The element that shifts into slot i is checked next frame.
            var count = timers.Count;
            for (var i = 0; i < count; i++)
            {
                if(timers.Count <= i) return;
                var timer = timers[i];

                var t = (float) (GetSecondsNow() - timer.StartTime - timer.PauseTime) / 1000f;
                
                if (t >= timer.Seconds / 1000f)
                {
                    EndTimer(timer.Id);
                }
            }
        }

        /// <summary>
        /// Firing needs an existing id; deleting an unknown id does nothing.
        /// </summary>
        public void StopTimer(int timerId, bool isEndTimerFire = false)
        {
            if (isEndTimerFire)
                _endGameTimer.Fire(timerId, GetTimer(timerId).NotSavedTimer);
            
            _timers.Delete(timerId);
            Save();
        }

        public long GetSecondsNow()
        {
            return _timeProvider.Now.GetTotalMiliseconds();
        }

        /// <summary>
        /// Applies to every timer regardless of WithPause.
        /// </summary>
        private void OnPause(bool isPause)
        {
            IsPause = isPause;
            if (IsPause)
            {
                foreach (var timer in _timers.Timers)
                {
                    // PauseTime becomes elapsed milliseconds: start 2000, now 7000, pause 0 gives
                    // 5000.
                    timer.PauseTime = GetSecondsNow() - timer.StartTime - timer.PauseTime;
                }
                
                Save();
            }
            else
            {
                foreach (var timer in _timers.Timers)
                {
                    // Resuming at now 20000 gives StartTime 15000 and PauseTime 0, so elapsed is
                    // again 5000 and the paused span is skipped.
                    timer.StartTime = GetSecondsNow() - timer.PauseTime;
                    timer.PauseTime = 0;
                }
            }
        }

        /// <summary>
        /// Adds milliseconds to the duration, and a negative value shortens it. An unknown id
        /// throws.
        /// </summary>
        public void AddTicks(int id, long ticks)
        {
            var timer = GetTimer(id);
            timer.Seconds += ticks;
            Save();
        }
        
        private void Save()
        {
            // Flagged timers are removed from the live list as well, not only from what is
            // written.
            _timers.Timers.RemoveAll(x => x.NotSavedTimer);
            
            _dataService.WriteToStorageAndCloud(SAVE_KEY, _timers, true);
        }

        private void Load()
        {
            var data = _dataService.GetData(SAVE_KEY);
            // With no stored data the empty list from Start stays.
            if(data == null) return;
            _timers = JsonUtility.FromJson<GameTimers>(data);
        }

        [Serializable]
        private class GameTimers
        {
            public List<GameTime> Timers = new List<GameTime>();

            public int Add(long ticks, bool pause, bool allScenes, long startTime)
            {
                var gameTime = new GameTime
                {
                    Id = GetFreeId(),
                    Seconds = ticks,
                    WithPause = pause,
                    PauseTime = 0,
                    StartTime = startTime,
                    Scene =  allScenes ? ALLSCENES_KEY : null,
                    NotSavedTimer = false
                };

                Timers.Add(gameTime);

                return gameTime.Id;
            }

            public void Delete(int id)
            {
                var i = Timers.FindIndex(t => t.Id == id);

                if(i == -1) return;

                Timers.RemoveAt(i);
            }

            private int GetFreeId()
            {
                // Returns the smallest free positive id: with 1, 2 and 4 in use it gives 3.
                // Deleted ids are reused.
                var id = 1;
                while (Timers.Find(t => t.Id == id) != null)
                {
                    id += 1;
                }

                return id;
            }
        }

        [Serializable]
        private class GameTime
        {
            public int Id;
            public long Seconds;
            public bool WithPause;
            /// <summary>
            /// Milliseconds, on the same clock as GetSecondsNow.
            /// </summary>
            public long StartTime;
            /// <summary>
            /// Accumulated offset while running; elapsed milliseconds while paused.
            /// </summary>
            public long PauseTime;
            public string Scene;
            public bool NotSavedTimer;
        }

        /// <summary>
        /// Whether the player has the premium subscription.
        /// </summary>
        public bool IsPremium => SubscriptionManager.IsPremium;

        /// <summary>
        /// Runs onTick each second of the duration, then onComplete.
        /// </summary>
        public void Add(Action onComplete, Action onTick, TimeSpan duration) => StartCoroutine(Run(onComplete, onTick, duration));

        private System.Collections.IEnumerator Run(Action onComplete, Action onTick, TimeSpan duration)
        {
            // Ticks once per scaled second for the ceiling of TotalSeconds: 2.5 gives three ticks,
            // then completion. Zero or negative durations complete at once.
            for (var left = duration.TotalSeconds; left > 0; left--)
            {
                yield return new WaitForSeconds(1f);
                onTick();
            }
            onComplete();
        }

        /// <summary>
        /// Stops the timer run by that name.
        /// </summary>
        public void Remove(string timer) => StopCoroutine(timer);
    }
}
