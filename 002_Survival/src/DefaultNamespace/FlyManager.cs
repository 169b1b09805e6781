/*
 * Drives flight from the static IsFly flag on each tick. While flying, it grows the flight timer
 * and keeps FlyView climbing at the slow rate. After 10 seconds it also asks the view whether a
 * new tile has been reached, and if so it fires RegenerateLocation. When IsFly clears, the view
 * descends, and the first tick after a flight sends landing analytics and statistics. Static
 * fields are shared across classes: FlyView adds its shifts to Position.
 */
using System;
using System.Collections.Generic;
using Survival.Components;
using UnityEngine;
using Zenject;
using Statistics.Signals;
using DefaultNamespace.Preview;
using Acme.Gui.Signals;
using Survival.Controllers;
using Survival.Signals;
using Acme.Analytics;
using Acme.Cloud.DataService.Interfaces;

namespace DefaultNamespace
{
    public class FlyManager : ITickable
    {
        public static bool IsFly;
        public static bool IsFuelEnd;
        public static int FlyTime;
        public static bool StopLanding;
        public static Vector3 Position;
        public static bool IsOnSand;

        private readonly FlyView _flyView;
        private readonly LocationInstaller.RegenerateLocation _regenerate;
        private readonly LocationSettings _settings;
        private readonly StatisticsAdd _statisticsAdd;
        private readonly IDataService _dataService;
        private readonly AnalyticsManager _analytics;

        private List<DataBans> _list;
        private float _timer;
        private bool _isNowFly;
        private int _currentTile;
        private Action _onFlyUp;
        private Action _onLanding;

        /// <summary>
        /// The callbacks here share their fields with the OnFlyUp and OnLanding events, so Listen
        /// or Unlisten also drops every handler that was added through those events.
        /// </summary>
        public void Listen(Action OnFlyUp, Action OnLanding)
        {
            Unlisten();
            _onFlyUp = OnFlyUp;
            _onLanding = OnLanding;
        }

        public void Unlisten()
        {
            _onFlyUp = null;
            _onLanding = null;
        }

        private void OnPause(bool isPauseNow)
        {
            _flyView.SetPause(isPauseNow);
        }

        public void Tick()
        {
            if (IsFly)
            {
                _timer += Time.deltaTime;
                _flyView.Up(false);
                var isTileFlied = false;
                // The tile check starts only after more than 10 seconds of flight.
                if (_timer > 10)
                {
                    isTileFlied = _flyView.TileIsFlied(_settings.CELL_SIZE, _currentTile);
                }
                // A tile flown past asks the location to rebuild from the next tile.
                if (isTileFlied) _regenerate.Fire(++_currentTile);
                _isNowFly = true;
            }
            else
            {
                _flyView.Down();
                // _isNowFly marks the edge from flying to not flying, so landing is reported once
                // per flight.
                if (_isNowFly)
                {
                    _isNowFly = false;
                    // A stored 0 means the one-time event was not yet sent. Setting the flag to 1
                    // keeps later landings from sending it again.
                    int profCount = _dataService.Load("initialYM", PlayerPrefs.GetInt("initialYM", 0));
                    if (profCount == 0)
                    {
                        _dataService.Set("initialYM", 1);
                        _dataService.Save();
                        _analytics.Event("potrachen");
                    }
                    SendStatisticsLanding();
                }
            }
        }

        private void SendStatisticsLanding()
        {
            _analytics.TrackEvent("landing", "position", Position.ToString());
            _statisticsAdd.Invoke("FlyLanding", FlyTime);
        }

        /// <summary>
        /// Clears the flight flags and the timer but leaves _currentTile as it is.
        /// </summary>
        public void Reset()
        {
            _timer = 0;
            IsFly = false;
            IsFuelEnd = false;
            _isNowFly = false;
        }

        public event Action OnFlyUp
        {
            add => _onFlyUp += value;
            remove => _onFlyUp -= value;
        }

        public event Action OnLanding
        {
            add => _onLanding += value;
            remove => _onLanding -= value;
        }

        /// <summary>
        /// Whether the player is flying now.
        /// </summary>
        public bool FlyHere => _isNowFly;
    }
}
