/*
 * Drives the daily reward panel from the rewards manager's state. Attach loads the server time; on
 * success ShowRemainingTime and SetCells fill the view, and on failure the no-connection block
 * shows. Taking a prize goes through StartGetPrize, which reloads the time before taking, and
 * SetCells then redraws. Once the next day's time has come, ShowRemainingTime also starts the take
 * flow itself plus one extra time check, guarded by a flag.
 */
using System;
using Acme.Utils;
using Acme.Gui.Interfaces;
using DefaultNamespace;
using Survival.Controllers;
using Survival.Interfaces;
using Survival.Models;
using Survival.Widgets.UI.Button;
using UnityEngine;
using Zenject;
using Things.Models;
using Random = UnityEngine.Random;

namespace DefaultNamespace
{
    public class DailyRewardsPanelManager : IQuest, IPanel, ITickable
    {
        private readonly DailyRewardPanelView _view;
        private readonly RewardsData _rewardsData;
        private readonly DailyRewardsManager _rewardsManager;

        /// <summary>
        /// Only OnTab writes this; SetCells takes the tab from the manager's ActualTab instead.
        /// </summary>
        private int _currentTab;

        /// <summary>
        /// Set while a server-time check started by ShowRemainingTime is in flight, so a second
        /// check is not started. OnEndCheckTime clears it on either outcome.
        /// </summary>
        private bool _isCheckServerTimeNowForEndDay;

        public string Uid => DailyRewardsPanel.UID;

        public void Attach(Transform parent)
        {
            LoadTime();
        }

        private void LoadTime()
        {
            _rewardsManager.TimeController.StartLoadServerTimeForRefreshData(OnEndLoadTime);
        }

        private void OnEndLoadTime(bool result)
        {
            if (result)
            {
                StartSet();
            }
            else
            {
                _view.ShowNoInet();
            }
        }

        private void StartSet()
        {
            ShowRemainingTime();
            SetCells();
        }

        private void SetCells()
        {
            _view.Unlisten();

            var isPrizeReady = _rewardsManager.IsPrizeReady();
            var tab = _rewardsManager.ActualTab;
            var actualDay = _rewardsManager.ActualDay;

            // The open tab's prizes fill its cells and enable its tab.
            _view.Set(tab, tab == 0 ? _rewardsData.GetDailyRewards() : _rewardsData.GetWeeklyRewards(), actualDay);

            _view.ListenGetPrize(isPrizeReady, tab, actualDay, OnGetPrize);
        }

        private void OnGetPrize()
        {
            // StartGetPrize takes a prize only when the time loaded and a prize is ready. Either
            // way, the callback then redraws the cells or shows no connection.
            _rewardsManager.StartGetPrize(OnEndLoadTimeForTakePrize);
        }

        private void OnEndLoadTimeForTakePrize(bool isSuccess)
        {
            if (isSuccess)
            {
                SetCells();
            }
            else
            {
                _view.ShowNoInet();
            }
        }

        public void Detach()
        {
            Unlisten();
            _view.Unlisten();
        }

        public void Listen()
        {
            _view.Listen(OnTab);
        }

        private void OnTab(int index)
        {
            _currentTab = index;
        }

        public void Unlisten()
        {
            _view.Unlisten();
        }

        public bool IsShowTabInJournal()
        {
            // Integer division rounds ActualTime down to a multiple of 7: 13 gives 7 and 14 gives
            // 14, so the result is true only for ActualTime 1 to 13.
            var r = _rewardsManager.ActualTime / 7 * 7;

            var result = _rewardsManager.ActualTime > 0 && r < 14;

            return result;
        }

        public void Tick()
        {
        }

        private void ShowRemainingTime()
        {
            if (_rewardsManager.IsEndRewardTask())
            {
                _view.SetRemainingTime(false);
                return;
            }

            var remainingTime = _rewardsManager.TimeController.RemainingTimeSpan;
            // A negative remaining time hides the waiting block and shows the take button block
            // instead.
            _view.SetRemainingTime(remainingTime >= 0, remainingTime.ToTimeString());

            var time = _rewardsManager.TimeController.NextTime;
            var actualTime = _rewardsManager.ActualTime;

            // NextTime is ActualDay + 1. With 2 prizes taken, NextTime is 3; once ActualTime
            // reaches 3, it is raised to 4 and the take flow runs.
            if (time <= actualTime)
            {
                _rewardsManager.SetActualTime(actualTime + 1);

                OnGetPrize();

                if (!_isCheckServerTimeNowForEndDay)
                {
                    _isCheckServerTimeNowForEndDay = true;
                    _rewardsManager.TimeController.StartLoadServerTimeForRefreshData(OnEndCheckTime);
                }
            }
        }

        private void OnEndCheckTime(bool result)
        {
            if (result)
            {
                OnGetPrize();
            }
            else
            {
                _view.ShowNoInet();
            }

            // Cleared after success or failure alike, so a later ShowRemainingTime can start
            // another check.
            _isCheckServerTimeNowForEndDay = false;
        }
    }
}
