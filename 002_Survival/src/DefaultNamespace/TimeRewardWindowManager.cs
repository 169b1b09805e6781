/*
 * Controls the timed-reward window. Listen wires the close button and starts the refresh. From
 * then on, each tick checks for a new day and redraws the cells, countdown and take button from
 * the TimeRewardManager. Taking a prize sends a back signal, and the manager runs the stored close
 * callback after its popup closes.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Zenject;

namespace DefaultNamespace
{
    public class TimeRewardWindowManager : AbstractWindowManager, ITickable, IPopUp, IOpen<Action>
    {
        private readonly TimeRewardWindowView _view;
        private readonly OnBack _onBack;
        private readonly RewardsData _rewardsData;
        private readonly TimeRewardManager _timeRewardManager;
        private bool _isRefresh;
        private Action _onClose;

        public override void Listen()
        {
            _view.Listen(OnClose);
            SetCells();
        }

        private void SetCells()
        {
            _isRefresh = true;
            // If the day is not over, timePlace + 1 is less than the table count, so reading the
            // next prize below stays in range.
            if (_timeRewardManager.IsEndTimeRewardToday() == false)
            {
                var time = _timeRewardManager.GetRemainingTime();
                var timePlace = _timeRewardManager.GetTimePlace();
                var prize = _rewardsData.TimeTable[timePlace];
                var nextPrize = _rewardsData.TimeTable[timePlace + 1];
                var members = new List<TimeItemForAdd>();
                members.Add(prize);
                members.Add(nextPrize);
                var isPrizeReady = _timeRewardManager.IsTimeForPrize();
                
                _view.SetRemainingTime(isPrizeReady == false, time.ToString());
                _view.ListenGetPrize(isPrizeReady, timePlace, OnTakePrize, members);
                _view.Set(_rewardsData.TimeTable, timePlace);
                return;
            }
            
            // An index of -1 never matches a cell, because cell days start at 1, so no cell is
            // highlighted once the day's prizes are done.
            _view.Set(_rewardsData.TimeTable, -1);
            _view.SetRemainingTime(false, string.Empty);
        }

        private void OnTakePrize()
        {
            // Registered before TakePrize so the manager can run OnClose when its end-of-day popup
            // closes. For earlier prizes it is kept until then.
            _timeRewardManager.ListenOnTakePrize(OnClose);
            _onBack.Dispatch();
            _timeRewardManager.TakePrize();
        }

        private void OnClose()
        {
            // Invoked at most once per Open, because the callback is cleared after it runs.
            _onClose?.Invoke();
            _onClose = null;
        }

        public void Tick()
        {
            // Stays idle until Listen has filled the cells. After that it re-checks the day and
            // redraws on every tick.
            if (_isRefresh == false) return;
            
            _timeRewardManager.CheckNewDay();
            SetCells();
        }

        public void Open(Action onClose)
        {
            _onClose = onClose;
        }
    }
}
