using System;
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using LoadLevelManager.Signals;
using Statistics.Signals;
using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
    /// <summary>
    /// Watches for the end of the tutorial and then opens either the timed-reward window or the
    /// daily-reward window, at most once, and never while a shark attack is in progress.
    /// </summary>
    public class RewardsAfterTutorialStarter : ITickable
    {
        private readonly StatisticsHappened _statisticsHappened;
        private readonly WindowsController _windows;
        private readonly WindowsOpenSequencer _openSequencer;
        private readonly TimeRewardManager _timeRewardManager;
        private readonly UltraModernDailyPrizeManager _dailyRewardsManager;
        private readonly UnloadLevel _unloadLevel;
        private readonly SharkAttacked _sharkAttacked;
        private bool _isShow;
        private bool _isLoadTime;
        private bool _isTimeLoaded;
        private bool _afterEndTutorial;
        private bool _isSharkAttackNow;
        /// <summary>
        /// Ticks in UTC; Show does nothing while this lies in the future.
        /// </summary>
        private long _delayShow;
        
        private void Listen()
        {
            _statisticsHappened.On += OnStatistics;
            _unloadLevel.On += OnUnloadLevel;
            _sharkAttacked.On += OnSharkAttack;
        }
        
        private void OnSharkAttack(bool isAttack)
        {
            _isSharkAttackNow = isAttack;
        }

        private void Unlisten()
        {
            _statisticsHappened.On -= OnStatistics;
            _unloadLevel.On -= OnUnloadLevel;
            _sharkAttacked.On -= OnSharkAttack;
        }

        private void OnUnloadLevel() { }

        private void OnStatistics(string val, int quantity)
        {
            // Only the exact "tutorial.finish" event unlocks the popups; the quantity is ignored.
            if (val == "tutorial.finish")
                _afterEndTutorial = true;
        }

        private void Show()
        {
            // Each guard blocks the popup on its own: tutorial not finished, a popup already
            // shown, a shark attack running, or the delay not yet over.
            if (_afterEndTutorial == false
                || _isShow
                || _isSharkAttackNow
                || _delayShow > DateTime.UtcNow.Ticks) 
                return;

            LoadTime();
        }

        private void LoadTime()
        {
            // Once this is set, Tick starts driving the display every frame.
            _isLoadTime = true;
            // Rolls the timed table over to a new UTC day first, so the checks below read today's
            // state.
            _timeRewardManager.CheckNewDay();
            
            // Falls back to the daily window when the countdown is still running or the table has
            // no next prize left for today.
            if(_timeRewardManager.IsTimeForPrize() == false || _timeRewardManager.IsEndTimeRewardToday())
            {
                Debug.LogError("try show but not!");
                ShowNewbie();
                return;
            }
            
            ShowTimeReward();
        }

        private void ShowNewbie()
        {
            // During a shark attack this returns before _isShow is set, so a later pass can still
            // open the daily window.
            if(_isSharkAttackNow) return;
            
            // The daily window waits for the sequencer only while a prize is due and the actual
            // day is below 7; otherwise it opens at once.
            if(_dailyRewardsManager.IsActualDayReady()
               && _dailyRewardsManager.GetActualDay() < 7)
                ShowDaily();
            else
            {
                Debug.LogError("try show weekly but not");
                ShowDailyNow();
            }
            _isShow = true;
        }
        
        private void ShowDaily()
        {
            // Removing before adding keeps exactly one subscription, however many times this runs.
            _windows.CanvasManager.Sequencer.OnNotEmpty -= ShowDaily;
            _windows.CanvasManager.Sequencer.OnNotEmpty += ShowDaily;
            
            // While the sequencer is empty, the method stays subscribed and runs again on
            // OnNotEmpty.
            if (_windows.CanvasManager.Sequencer.IsEmpty()) return;
            
            _windows.CanvasManager.Sequencer.OnNotEmpty -= ShowDaily;
            _windows.Show<UltraModernDailyPrizeWindowManager>();
        }
        
        private void ShowDailyNow()
        {
            _windows.Show<UltraModernDailyPrizeWindowManager>();
        }

        private void ShowTimeRewardWithoutWaitClosePreviousWindow()
        {
            ShowTimeReward(true);
        }

        private void ShowTimeReward(bool withoutWaitClosePreviousWindow = false)
        {
            if(_isSharkAttackNow) return;
            
            _windows.CanvasManager.Sequencer.OnNotEmpty -= ShowTimeRewardWithoutWaitClosePreviousWindow;
            
            // Unless forced, the timed window waits until the sequencer is empty.
            if (_windows.CanvasManager.Sequencer.IsEmpty() == false 
                && withoutWaitClosePreviousWindow == false) return;
            
            _windows.CanvasManager.Sequencer.OnNotEmpty -= ShowTimeRewardWithoutWaitClosePreviousWindow;
            _windows.Show<TimeRewardWindowManager>(OnTimeButtonClick);
            _isTimeLoaded = true;
        }

        private void OnTimeButtonClick() { }
        
        public void Tick()
        {
            if(_isLoadTime == false) return;
            
            if (_isTimeLoaded == false)
            {
                ShowTimeOnButtons();
                return;
            }

            // The callback's result is inverted first, so from here on true means the last window
            // is not the one being asked about.
            _windows.InLastWindow(true, result =>
            {
                result = result == false;
                // The timed window is forced open only while nothing has been shown yet; after
                // that the daily window is the fallback.
                if (result && _isShow == false)
                {
                    ShowTimeRewardWithoutWaitClosePreviousWindow();
                    return;
                }

                _isTimeLoaded = true;

                if (result)
                {
                    Debug.LogError("not show reward");
                    ShowNewbie();
                    return;
                }
                
                Show();
            });
        }

        private void ShowTimeOnButtons() { }

        private void ShowTimeRewardTimeOnButton() { }

        /// <summary>
        /// Listens from its creation (the lost constructor's part).
        /// </summary>
        [Inject]
        private void Construct() => Listen();
    }
}
