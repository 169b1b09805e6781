/*
 * Counts in-game days. While unpaused, each Step turns the sun and fills a progress value that
 * completes one day per 60 seconds of stepping, then shows the new day count, resets the progress
 * and saves. Attach restores the saved day (falling back to 1) and sets the sun from it; Listen
 * and Unlisten resume and pause stepping.
 */
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Interfaces;
using Other;
using Spreadsheets.Stepables;
using Spreadsheets.Time;
using Survival;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.Survival.Days
{
    public class DaysManager : IHud, IPanel, IStepable
    {
        public string Uid => "HudOfDays";

        private readonly DaysView _panel;
        private readonly Sun _sun;
        private readonly IDataService _dataService;
        private float _lastState;
        public const string SAVE_KEY = "days.in.game";
        private int _day;

        public bool IsPaused { get; private set; }

        public void Attach(Transform parent)
        {
            _day = 1;
            _panel.SetDays(_day);
            _sun.Rotate(0, 20, 0);
            Load();
            _panel.SetDays(_day);
            // The first argument is 15 degrees per day, so a saved day 3 gives 45.
            _sun.Rotate(360 / 24f * _day, 20, 0);
        }

        public void Detach()
        {
            _panel.Detach();
        }

        public void Listen()
        {
            IsPaused = false;
        }

        public void Unlisten()
        {
            IsPaused = true;
        }

        public void Step()
        {
            if(IsPaused)
                return;
            
            _sun.Rotate(360 / 24f * Time.deltaTime/60, 20, 0);
            // Each frame adds 15 × deltaTime / 60, so progress reaches 15 after 60 seconds, for
            // example 3,600 frames at 60 fps; any overshoot is lost at the reset below.
            _lastState += 360 / 24f * Time.deltaTime/60;
            _panel.RotateSun(_lastState);
            if (_lastState >= 360 / 24f)
            {
                _panel.SetDays(++_day);
                _lastState = 0;
                Save();
            }
        }

        private void Load()
        {
            _day = _dataService.Get(SAVE_KEY, 1);
        }
        
        private void Save()
        {
            _dataService.Set(SAVE_KEY, _day);
        }
    }
}
