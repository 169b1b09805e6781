/*
 * Decides when a dialog window opens in response to statistics events. Initialize subscribes to
 * statistics, the dialog start signal, screen-state changes, level unload and pause. OnUnloadLevel
 * removes the first four of these. A statistic whose key matches a dialog's Event and passes the
 * Unique check reaches StartDialogWindow, which dispatches the open transition. One event key is
 * held as a deferred dialog instead of being dispatched. Step runs a timer while the screen is in
 * the Health state and a dialog is pending.
 */
using Dialogs.Models;
using Dialogs.Signals;
using Statistics.Signals;
using Survival.Controllers;
using Survival.Signals;
using Survival.Windows;
using UnityEngine;
using Spreadsheets.Stepables;
using Acme.Gui.Signals;
using LoadLevelManager.Signals;

namespace Dialogs.Managers
{
    public class StartDialogManager : IStepable, Zenject.IInitializable
    {
        public class Transitions
        {
            public readonly OpenSignal<DialogWindowManager, Dialog> Dialog;
        }

        /// <summary>
        /// Period in seconds, compared against the summed Time.deltaTime.
        /// </summary>
        const float TimePeriod = 4;
        
        readonly DialogSignals _dialogSignals;
        readonly Dialogs _dialogs;
        readonly StatisticsHappened _statisticEvent;
        readonly Pause _pause;
        readonly Transitions _transitions;
        readonly ScreenStateChange _stateChange;
        readonly UnloadLevel _unloadLevel;

        ScreenState _state;
        bool _isDialogTime;
        Dialog _dialog;
        float _timer;

        bool _isDeferredDialog;
        bool _isDialogWindowOpened;
        Dialog _deferredDialog;
        
        bool _isPause;
        
         void OnUnloadLevel()
        {
            _statisticEvent.RemoveListener(VerifyStatisticsForStartDialog);
            _dialogSignals.Start.RemoveListener(OnStartDialog);
            _stateChange.RemoveListener(OnStateChange);
            _unloadLevel.RemoveListener(OnUnloadLevel);
        }
        
        void OnPause(bool paus)
        {
            _isPause = paus;
            // Any pause change restarts the countdown from zero.
            _timer = 0;
        }

        /// <summary>
        /// A Unique of zero lets the dialog start only when value is zero; otherwise value must
        /// equal Unique and the saved flag for its Event must be false.
        /// </summary>
        void VerifyStatisticsForStartDialog(string statisticsKey, int value)
        {
            var d = _dialogs.GetDialog(statisticsKey);
            if (d == null)
                return;

            // With Unique 3, value 3 and a false saved flag, the check passes. Value 2 returns
            // here. Unique 0 skips this check.
            if (d.Unique != 0f && (Savings.PlayerPrefsX.Utils.GetBool(d.Event) || d.Unique != value))
                return;

            if (d.Unique != value) return;
            StartDialogWindow(d);
        }

        void StartDialogWindow(Dialog dialog)
        {
            // PlayerPrefs returns 0 for an unset "Tutorial" key, so no dialog opens until that key
            // holds a nonzero value.
            if (PlayerPrefs.GetInt("Tutorial", 0) == 0 || _isPause)
                return;
            if (!_isDialogWindowOpened)
            {
                if (dialog.Event != StatisticsKey.StartBattleLittleVirus)
                {
                    _dialog = dialog;
                    // Once a dialog has been chosen, the start signal stops reaching
                    // OnStartDialog.
                    _dialogSignals.Start.RemoveListener(OnStartDialog);
                }
                else
                {
                    // A dialog for this event is stored as deferred, and the method returns before
                    // dispatching it.
                    _deferredDialog = dialog;
                    _isDeferredDialog = true;
                    _dialogSignals.Start.RemoveListener(OnStartDialog);
                }

                if (_isDeferredDialog) return;
                _transitions.Dialog.Dispatch(_dialog);
                // Clearing the reference after dispatch leaves no dialog pending.
                _dialog = null;
            }
            else
                return;
        }

        public bool IsPaused => _isPause;

        public void Step()
        {
            // In any state other than Health, with no pending dialog, or outside dialog time,
            // OnStartDialog is called with an empty uid. That only sets _isDialogTime when _dialog
            // is non-null.
            if (_state != ScreenState.Health
                || _dialog == null || !_isDialogTime)
            {
                OnStartDialog("");
                return;
            }

            _timer += Time.deltaTime;

            // At a deltaTime of 0.02 it takes 200 steps to reach 4 seconds.
            if (_timer < TimePeriod) 
                return;

            _timer = 0;
            // When the period elapses, dialog time ends and the next Step takes the first branch
            // again.
            _isDialogTime = false;
        }
        
        void OnStartDialog(string eventUid)
        {
            if (_dialog != null)
            {
                _isDialogTime = true;
            }
        }

        void OnStateChange(ScreenState state)
        {
            _state = state;
        }

        /// <summary>
        /// Listens to the statistics, the dialog starts, the screen, the pause and the unload (its
        /// lost constructor's part).
        /// </summary>
        public void Initialize()
        {
            _statisticEvent.AddListener(VerifyStatisticsForStartDialog);
            _dialogSignals.Start.AddListener(OnStartDialog);
            _stateChange.AddListener(OnStateChange);
            _unloadLevel.AddListener(OnUnloadLevel);
            _pause.AddListener(OnPause);
        }
    }
}
