/*
 * Runs the station upgrade panel. Init binds a station instance, picks the view block for its kind
 * and refreshes. Each Step refreshes again, re-reading the Level, TimeToUpgrade and UpgradeTimer
 * entries to choose the visible panel, progress and time text. The upgrade button opens a yes/no
 * prompt and then fires the UpgradeRun event. Speed-up dispatches a dublon offer, and the dublon
 * and video payment signals later fire UpgradeRun with different arguments. Button handlers return
 * early while IsPaused, which also holds before Init.
 */
using System.Linq;
using _01._Naval_Battle._02._Scripts.Game.Analyticss;
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Acme.Utils;
using Advertising.Enums;
using Containers.Controllers;
using DefaultNamespace.Survival.AdditionalPanel;
using Dublons.Signals;
using Spreadsheets.Stepables;
using Survival;
using Survival.Common;
using Survival.Models;
using Survival.StationsUpgrades;
using Survival.ViewsUi;

namespace DefaultNamespace.Survival.SequenceStation.StationUpgradePanel
{
    public class StationUpgradePanelManager : AbstractPanelManager, IStepable, IBackpack
    {
        public override string Uid => WindowsUids.STATION_UPGRADE;

        private readonly StationUpgradePanelView _view;
        private readonly WindowsController _windows;
        private readonly GameTimer _gameTimer;
        private readonly ExtraSettings _extraSettings;
        private readonly FreeUpgrade _freeUpgrade;
        private readonly DublonSignals _dublonSignals;
        private readonly AdvertiseShow _advertiseShow;
        private readonly OnBack _onBack;
        
        private StationInstance _instance;
        /// <summary>
        /// Cached by RefreshUpgradePanel; _timeToUpgrade stays null when the entry is missing, and
        /// ShowUpgradeState allows for that.
        /// </summary>
        private LongEntry _level;
        private LongEntry _timeToUpgrade;
        
        public void Init(StationInstance instance)
        {
            _instance = instance;
            _view.SetBlock(instance.Kind);
            RefreshUpgradePanel();
        }

        private void ShowCurrentLevel()
        {
            // The stored level counts from zero, so a stored 0 is displayed as level 1.
            var level = 1 + _instance.LongEntries.Find(s => s.Key == StationConstants.Level).Value;
            _view.SetLevel((int)level);
        }

        public override void Listen()
        {
            _view.Listen(OnUpgrade, OnSpeedUpUpgrade);
           
            _dublonSignals.StationLevelUpPayByDublons.AddListener(OnDublons);
            _dublonSignals.StationLevelUpPayByVideo.AddListener(OnVideo);
        }

        private void OnUpgrade()
        {
            if(IsPaused) return;

            var nextLevel = _level.Value + 1;
            // On confirm, it goes back before firing UpgradeRun with the station uid and 0.
            var _ = _windows.OpenYesNoWithClockIcon(25, $"{"StationModifyConfirmationQuestion".ToLocal()}\n Level {nextLevel}", ()=>
            {
                _onBack.Invoke();
                _instance.Event.Invoke(StationConstants.UpgradeRun, _instance.Uid, 0);
            });
        }

        private void OnSpeedUpUpgrade()
        {
            if(IsPaused) return;
            
            var level = _level.Value;
            // First throws when no upgrade row has the current level.
            var upgrade = _instance.Upgrade.Where(x => x.Level == level).First();
            // Goes back first, then dispatches the offer with this level's dublon cost, seconds
            // and schedule cost.
            _onBack.Invoke();
            _dublonSignals.OnDublonForToolsOpen.Dispatch(new SignalValue()
            {
                Dublons = upgrade.CostDublons,
                Seconds = upgrade.seconds,
                costToScheduleTool = upgrade.CostToScheduleTool,
                StationUid = _instance.Uid
            });
        }
        
        private void OnDublons(int cost)
        {
            // The cost argument is ignored; the continue-upgrade entry is removed before
            // UpgradeRun fires with 1, 1, the same arguments as a successful video.
            _dublonSignals.RemoveStationContinueUpgrade.Dispatch(_instance.Uid);
            _instance.Event.Invoke(StationConstants.UpgradeRun, _instance.Uid, 1, 1);
        }

        private void OnVideo(int seconds)
        {
            _windows.OpenYesNo($"{"SpeedUpStationModifyConfirmationQuestion".ToLocal()}\n Level {_level.Value + 1}", 
                () =>
                {
                    _advertiseShow.Show(AnalyticsConstants.SPEED_UP_UPGRADE_STATION_PLACE,
                        (result) => OnVideoSuccess(result, seconds));
                    
                    // Dispatched after Show returns and outside the result callback, so it does
                    // not wait for the ad result.
                    _dublonSignals.RemoveStationContinueUpgrade.Dispatch(_instance.Uid);
                });
        }

        private void OnVideoSuccess(Result res, int seconds)
        {
            // Any result other than a successful reception ends here without offering the
            // speed-up.
            if (res != Result.SUCCESSFULLY_RECEIVED)
            {
                return;
            }
            
            _windows.OpenYesNoWithClockIcon(seconds, $"{"SpeedUpStationModifyConfirmationQuestion".ToLocal()}\n Level {_level.Value + 1}", () =>
            {
                _instance.Event.Invoke(StationConstants.UpgradeRun, _instance.Uid, 1, 1);
            });
        }
        
        /// <summary>
        /// True before Init sets an instance, or while the extra settings report a paused state.
        /// </summary>
        public bool IsPaused => _instance == null || _extraSettings.IsStatePaused;

        public virtual void Step()
        {
            RefreshUpgradePanel();
        }

        protected void RefreshUpgradePanel()
        {
            // Level goes through FindOrLog, while TimeToUpgrade uses plain Find and may come back
            // null.
            _level = _instance.LongEntries.FindOrLog(s => s.Key == StationConstants.Level);
            _timeToUpgrade = _instance.LongEntries.Find(s => s.Key == StationConstants.TimeToUpgrade);
            
            ShowCurrentLevel();
            ShowUpgradeState();
        }

        private void ShowUpgradeState()
        {
            var level = _level.Value;
            // An upgrade is running when TimeToUpgrade equals the current non-negative level.
            // Level 2 with TimeToUpgrade 2 is upgrading; a missing TimeToUpgrade entry is not.
            var isUpgradeNow = level >= 0 && _timeToUpgrade != null && level == _timeToUpgrade.Value;

            var remainingTime = 0L;
            var totalTime = 0L;

            var upgrade = _instance.Upgrade.Where(s => s.Level == level).FirstOrDefaultOrLog();

            var upgradeTimerValue = _instance.LongEntries.FindOrDefault(s => s.Key == StationConstants.UpgradeTimer);
            if (isUpgradeNow && upgradeTimerValue != null)
            {
                var messages = _instance.Messages;
                // Remaining and total time are taken only when the instance has messages;
                // otherwise both stay 0, which later shows as time up.
                if (messages?.Count > 0)
                {
                    remainingTime = upgradeTimerValue.Value;
                    totalTime = upgrade.SecondsInitial;
                }
            }

            // With 3 upgrade rows, level 2 reaches the max while upgrading (2 + 1 >= 3) but not
            // while idle.
            var maxLevel = level + (isUpgradeNow ? 1 : 0) >= _instance.Upgrade.Count;

            // Free time formats the seconds with TimerTextUtil; otherwise it uses ToFancyTime.
            var freeTime = _freeUpgrade.CanUseFreeTime(upgrade);
            var timeTxt = !freeTime ? 
                upgrade.seconds.ToFancyTime() :
                TimerTextUtil.SecondsToFancyString(upgrade.seconds);

            _view.ShowMaxLevel(maxLevel);

            // Idle free time shows the ordinary panel with the initial seconds. Otherwise the
            // upgrade-now panel shows the speed-up button and the row's seconds. Both cases leave
            // upgrade enabled and progress at 0.
            if (!isUpgradeNow)
            {
                if (freeTime)
                {
                    _view.ShowOrdinaryPanel(true);
                    _view.ShowUpgradeNowPanel(false);
                    _view.EnableUpgradeButton(true);
                    _view.SetProgress(0);
                    _view.SetRemainingTime(
                        TimerTextUtil.SecondsToFancyString(upgrade.SecondsInitial));
                }
                else
                {
                    _view.ShowOrdinaryPanel(false);
                    _view.ShowUpgradeNowPanel(true);
                    _view.EnableUpgradeButton(true);
                    _view.ShowSpeedUpButton(true);
                    _view.SetProgress(0);
                    _view.SetRemainingTime(timeTxt);                    
                }
                
                return;
            }

            // Zero remaining also covers a missing timer entry or no messages, which shows a full
            // bar with zero seconds.
            var isTimeUp = remainingTime == 0;
            _view.ShowUpgradeNowPanel(false);
            _view.ShowOrdinaryPanel(true);
            _view.EnableUpgradeButton(false);
            
            if (isTimeUp)
            {
                _view.SetProgress(1);
                _view.SetRemainingTime(
                    TimerTextUtil.SecondsToFancyString(0));
            }
            else
            {
                // Elapsed over total, clamped to 0..1: 30 of 120 seconds left gives 0.75. The bar
                // tracks time done, not time left.
                _view.SetProgress((1f - (float)remainingTime / totalTime).Clamp01());
                _view.SetRemainingTime(
                    TimerTextUtil.SecondsToFancyString(remainingTime));
            }
        }
    }
}
