/*
 * Drives the in-game HUD. While listening, it subscribes to game signals and to pointer events on
 * the view's buttons, and turns them into view updates, input presses and screen transitions. The
 * signals cover screen state, activity use, pause, belt contents, shark attack, statistics, level
 * unload and replace. Listen and Unlisten are paired through the _listen flag, so repeated calls
 * do nothing, and Detach always ends with Unlisten. Most button handlers open a screen only when
 * no other screen is shown and no activity is in use. Dublon pickups start a timer whose deadline
 * Step checks on every tick.
 */
using System;
using System.Linq;
using Acme.Analytics;
using Acme.Joys;
using Acme.Gui.Interfaces;
using Containers;
using UnityEngine.EventSystems;
using Construct.Replace;
using Construct.Replace.Signals;
using Spreadsheets.Stepables;
using Statistics.Models;
using DefaultNamespace.ModernQuestsSystem.Signals;
using Statistics.Signals;
using UnityEngine;
using Acme.Gui.Signals;
using Survival.Common;
using DefaultNamespace.ModernQuestsDesertInterface;
using LoadLevelManager.Signals;
using Observer.Interfaces;
using Observer.Models;
using Other;
using Quests;
using Save;
using Spreadsheets.Time;
using Statistics;
using Survival.Activities;
using Survival.Controllers;
using Survival.GlobalMap.Data;
using Survival.Models;
using Survival.PhotoMode;
using Survival.Signals;
using Survival.Views.UIView;
using Zenject;
using Logger = Spreadsheets.Logger;


namespace Survival.Windows.Panels
{
    public partial class HudControlsManager : IHud, IPanel, IStepable
    {
        /// <summary>
        /// Holds one open signal per screen the HUD can open; where a second type argument is
        /// given, it is the payload passed when opening.
        /// </summary>
        public class Transitions
        {
            public readonly OpenSignal<PauseManager> Pause;

            public readonly OpenSignal<CraftingStudiedManager, CraftingStudiedManager.CraftOpenValue>
                Crafting;

            public readonly OpenSignal<PhotoModeManager> Photo;
            public readonly OpenSignal<BackpackManager, string> Backpack;
            public readonly OpenSignal<ExitFromGameManager> ExitFromGame;
            public readonly OpenSignal<QuestsManager, OpenJournalPanelValue> QuestJournal;

        }

        public enum TypeButtons
        {
            Active = 0,
            First = 1,
            Second = 2,
        }

        /// <summary>
        /// The HUD screen type in lower case; SetInteractable compares incoming uids against it.
        /// </summary>
        public string Uid => DefaultScreenTypes.Hud.ToLowerInvariant();
        
        private readonly JoysPlayer _player;
        private readonly UIHudControlsPanel _view;
        private readonly AnalyticsManager _analytics;
        private readonly Transitions _transitions;
        private readonly ScreenStateChange _screenState;
        private readonly RemoveSpecialItem _removeSpecial;
        private readonly StatisticsAdd _statisticsAdd;
        private readonly LockInput _lockInput;
        private readonly Pause _pauseInGame;
        private readonly SharkAttacked _sharkAttacked;
        private readonly MovementController _movement;
        private readonly UnloadLevel _unloadLevel;
        private readonly ReplaceSignals _replaceSignals;
        private readonly IStorage _belt;
        private readonly PressButton _pressButton;
        private readonly ActivityController _activityController;
        private readonly OpenWindow _openWindow;
        private readonly BaseTimeProvider _timeProvider;
        private readonly AudioPlayer _audioPlayer;
        private readonly TutorialDone _tutorialDone;
        private readonly PlayerOutRaft _playerOutRaft;

        /// <summary>
        /// Guards Listen and Unlisten so that subscriptions are added or removed only once per
        /// cycle.
        /// </summary>
        private bool _listen;
        /// <summary>
        /// Unlisten does not remove the pointer handlers, so this flag stops Listen from attaching
        /// duplicate lambdas after a Detach and Listen cycle.
        /// </summary>
        private bool _buttonsSubscribed;
        /// <summary>
        /// True while the dublon timer runs after a pickup; further pickups only restart the timer.
        /// </summary>
        private bool _dublonActive;
        /// <summary>
        /// UTC deadline that Step compares with the current time before invoking _onTimer.
        /// </summary>
        private DateTime _dublonTimeOut;
        /// <summary>
        /// Set once the chest animation has played, so it plays at most once per instance.
        /// </summary>
        private bool _firstChest;

        private bool _isPauseInGame;
        private ScreenState _opened;
        /// <summary>
        /// Reads and writes go through _observableScreenState, which Listen attaches to
        /// _screenState.
        /// </summary>
        private ScreenState _state 
        {
            get => _observableScreenState.GetValue();
            set => _observableScreenState.SetValue(value);
        }

        /// <summary>
        /// Backed by an observable that Listen attaches to the activity controller's IsUseActivity.
        /// </summary>
        private bool _isUseActivity
        {
            get => _observableIsUseActivity.GetValue();
            set => _observableIsUseActivity.SetValue(value);
        }
        
        private SaveGameManager _saveGame;
        private bool _isSharkAttacked;
        private bool _isReplace;

        private string _selectorItem;
        private string _markerName;
        private Quest _currentQuest;
        private int _currentQuestStep;
        private int _countDublon;
        /// <summary>
        /// Tick count that OnStatisticsAdd compares with UtcNow ticks; within
        /// MaxTimeShowDublonInTicks of it, pickups only show the flying label.
        /// </summary>
        private long _pauseForStep;
        /// <summary>
        /// Mirrors the belt's high-priority hide event; while true, OnPress uses its stop-pressing
        /// path.
        /// </summary>
        private bool _isStopPressing;
        /// <summary>
        /// Index into _view.ButtonsArray of the button whose input the next press-up releases.
        /// </summary>
        private int _currentActiveButton;
        private PositionType _positionPlayerInWorld;
        private bool _isRemoteRaftFree;

        private Observable<ScreenState> _observableScreenState;
        private Observable<bool> _observableIsUseActivity;
        private IObserverLite<ReplaceCondition> _replaceCondition;

        public bool IsPaused => _isPauseInGame;

        private void PlayerOutRaft(bool outRaft)
        {
            _analytics.SendBothWithParam(AnalyticsKeys.OpenPDA, new Parameter(Parameters.Place, AnalyticsPlaces.PlaceShortLessFrom10First));
        }

        private void OnTutorialDone(bool isTutorialDone)
        {
            if (isTutorialDone)
            {
                _analytics.SendBothWithParam(AnalyticsKeys.OpenPDA, new Parameter(Parameters.Place, AnalyticsPlaces.PlaceMediumFirst));
            }
        }

        /// <summary>
        /// Caches the global-map position sent by the save data while listening.
        /// </summary>
        private void ChangePlayerPosition(PositionType positionType)
        {
            _positionPlayerInWorld = positionType;
        }

        /// <summary>
        /// Sends synthetic pointer-up events to the three action buttons so any held press is
        /// released, then clears the stop-pressing flag through OnHideBelt(false).
        /// </summary>
        private void BlockButtons()
        {
            ExecuteEvents.Execute(_view.FirstButtonPointer.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerUpHandler);
            ExecuteEvents.Execute(_view.FirstButton.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerUpHandler);
            ExecuteEvents.Execute(_view.FirstButton2.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerUpHandler);
            OnHideBelt(false);
        }

        private void OnRemoteRaftFree(bool free)
        {
            _isRemoteRaftFree = free;
        }

        public void Attach(Transform parent)
        {
            _view.Attach(parent, -1);
        }

        public void Detach()
        {
            _view.Detach();
            Unlisten();
        }

        public void Listen()
        {
            if (_listen) return;

            _observableScreenState.Attach(_screenState);
            _observableIsUseActivity.Attach(_activityController.Observables.IsUseActivity);

            if (_buttonsSubscribed == false)
            {
                for (int i = 0; i < _view.ButtonsArray.Length; i++)
                {
                    // Copies the loop variable so each lambda captures its own index instead of
                    // the final value of i.
                    int index = i;
                    _view.ButtonsArray[i].TriggerPointerDown += (data) => OnPress(index, true, data);
                    _view.ButtonsArray[i].TriggerPointerUp += (data) => OnPress(index, false, data);
                }

                _buttonsSubscribed = true;
            }

            _tutorialDone.AddListener(OnTutorialDone);
            _playerOutRaft.AddListener(PlayerOutRaft);
            _replaceSignals.InitReplace.AddListener(OnInitReplace);
            _screenState.AddListener(OnScreenChanged);
            _unloadLevel.AddListener(UnloadLevel);
            _pressButton.AddListener(OnPressButton);
            _pauseInGame.AddListener(PauseInGame);
            _belt[BeltController.Key].Items.AddListener(SetActionButtonIcons);
            _belt[BeltController.Key].HighPriorityEvents.AddListener(OnHideBelt);
            _statisticsAdd.AddListener(OnStatisticsAdd);
            _sharkAttacked.AddListener(OnSharkAttacked);
            // Pushes the last remembered screen into the observable and seeds the activity flag,
            // then refreshes the buttons so the HUD matches the current state before any signal
            // arrives.
            _state = _opened;
            _isUseActivity = _activityController.Observables.IsUseActivity.GetValue();
            UpdateActionButtons();
            _saveGame.GlobalMap.OnRemoteRaftFree.AddListener(OnRemoteRaftFree);
            _saveGame.GlobalMap.PositionType.AddListener(ChangePlayerPosition);

            _listen = true;
        }

        /// <summary>
        /// Removes the listeners that Listen added, apart from the button pointer handlers, which
        /// stay bound.
        /// </summary>
        public void Unlisten()
        {
            if (_listen == false) return;

            _observableScreenState.Detach(_screenState);
            _observableIsUseActivity.Detach(_activityController.Observables.IsUseActivity);

            _tutorialDone.RemoveListener(OnTutorialDone);
            _playerOutRaft.RemoveListener(PlayerOutRaft);
            _replaceSignals.InitReplace.RemoveListener(OnInitReplace);
            _screenState.RemoveListener(OnScreenChanged);
            _unloadLevel.RemoveListener(UnloadLevel);
            _pressButton.RemoveListener(OnPressButton);
            _pauseInGame.RemoveListener(PauseInGame);
            _belt[BeltController.Key].Items.RemoveListener(SetActionButtonIcons);
            _belt[BeltController.Key].HighPriorityEvents.RemoveListener(OnHideBelt);
            _statisticsAdd.RemoveListener(OnStatisticsAdd);
            _sharkAttacked.RemoveListener(OnSharkAttacked);
            _saveGame.GlobalMap.OnRemoteRaftFree.RemoveListener(OnRemoteRaftFree);
            _saveGame.GlobalMap.PositionType.RemoveListener(ChangePlayerPosition);

            _listen = false;
        }

        /// <summary>
        /// Arms the dublon timer with the delay converted by the time provider, with
        /// DublonTimeComplete as the callback.
        /// </summary>
        public void StartReload(float delay)
        {
            UpdateTimer(_timeProvider.GetDelay(delay), DublonTimeComplete);
        }
        
        /// <summary>
        /// Reacts only to the dublon statistic. The flying label and the counter always update; the
        /// rest is skipped while paused or while UtcNow is still within MaxTimeShowDublonInTicks of
        /// _pauseForStep.
        /// </summary>
        private void OnStatisticsAdd(string name, double count)
        {
            if (name != ParameterType.DublonType.GetStatName()) return;
            double number = count;
            // A count of 5 gives "+5".
            var str = $"+{number}";
            ShowDublonFlying(str);
            _countDublon++;

            if (_isPauseInGame)
            {
                return;
            }
            
            if ((_pauseForStep + Constants.MaxTimeShowDublonInTicks) > DateTime.UtcNow.Ticks) return;

            // Only the first counted pickup can play the chest, and only if it has not played
            // already.
            if (_countDublon == 1 && !_dublonActive && !_firstChest)
            {
                _view.ChestPanel.Value.Play();
                _firstChest = true;
            }

            // A pickup during an active period restarts the DelayADTime timer and does nothing
            // more.
            if (_dublonActive)
            {
                UpdateTimer(Constants.DelayADTime, DublonTimeComplete);
                return;
            }

            _dublonActive = true;
            UpdateTimer(Constants.DelayADTime, DublonTimeComplete);
            // Re-runs the screen-change handling as if no screen were open.
            OnScreenChanged(ScreenState.None);
        }

        /// <summary>
        /// Resets the quest step and the crosshair figure so neither carries over into the next
        /// level.
        /// </summary>
        private void UnloadLevel()
        {
            _currentQuestStep = 0;
            _view.CrossHairController.Value.ResetFigure();
            _view.CrossHairController.Value.CompleteImage(false);
        }

        private void PauseInGame(bool pause)
        {
            _isPauseInGame = pause;
        }
        #region ButtonFunction

        /// <summary>
        /// Acts only on the bare HUD (_state is None) with no activity in use, so taps during
        /// another screen or an activity are ignored.
        /// </summary>
        private void OnCrafting()
        {
            if (_state == ScreenState.None && _isUseActivity == false)
            {
                _transitions.Crafting.Open(new CraftingStudiedManager.CraftOpenValue(true, false));
            }
        }

        private void OnPhoto()
        {
            if (_state == ScreenState.None && _isUseActivity == false)
            {
                // The photo button hid as it was tapped; it comes back as photo mode closes on the bare HUD.
                _transitions.Photo.Request(null, () => _view.VisiblePhotoButton(_state == ScreenState.None));
            }
        }

        /// <summary>
        /// The chest panel is interactable only when uid equals this HUD's Uid; any other screen's
        /// uid turns it off.
        /// </summary>
        public void SetInteractable(string uid)
        {
            _view.ChestPanel.Value.Interactable = uid == Uid;
        }

        private bool IsTutorialAndNoQuestToSwim()
        {
            return false;
        }

        /// <summary>
        /// True only before onboarding is done, while no shark attack is active and the swim level
        /// is below RaftsIslandsSwimLevel.
        /// </summary>
        private bool IsNeedLevelForMap()
        {
            if (IsTutorialAndNoQuestToSwim())
            {
                return false;
            }

            return _saveGame.PlayerSettings.OnboardingDone == false &&
                   _sharkAttacked.GetValue() == false &&
                   _saveGame.CharacterSettings.PlayerSwim.Lvl < GameConstsModel.RaftsIslandsSwimLevel;
        }

        private void OnPlayerLookAt(float time)
        {
            _view.CrossHairController.Value.SetProgress(ParameterType.LookAtFigure.GetStat());
        }
        
        private void EnableMovement()
        {
            _lockInput.Invoke(InputSources.Vertical, false);
            _lockInput.Invoke(InputSources.Horizontal, false);
        }

        /// <summary>
        /// Besides the bare-HUD and no-activity checks, onboarding must be done and the last
        /// remembered screen must not be crafting. The journal then opens only if there is a
        /// visible active quest, a ripe quest or at least one completed map level, and each opening
        /// is reported to analytics.
        /// </summary>
        private void OnQuest()
        {
            if (_state == ScreenState.None && 
                _isUseActivity == false && 
                _opened != ScreenState.StudiedCrafting &&
                _saveGame.PlayerSettings.OnboardingDone)
            {
                var questCondition = _saveGame.Quests.GetVisibleActiveQuests().Any() || _saveGame.Quests.GetAllRipeQuests().Any();
                var mapCondition = _saveGame.GlobalMap.CompleteLevels.Any();
                
                if (questCondition || mapCondition)
                {
                    _transitions.QuestJournal.Open(new OpenJournalPanelValue(true, enableMapTab: EnableMapTabValue.CalculateFromContext));
                    _analytics.SendBothWithParam(AnalyticsKeys.OpenPDA, new Parameter(Parameters.Place, AnalyticsPlaces.PlaceMediumFirst));
                }
            }
        }

        private void OnJump()
        {
            PressUp(InputSources.Jump);
        }

        /// <summary>
        /// _isReplace flips on every call, whatever the replace attempt does.
        /// </summary>
        private void OnReplace()
        {
            _replaceSignals.AttemptReplace();
            _isReplace = !_isReplace;
        }

        /// <summary>
        /// Hides both action buttons and the shark message, then re-applies the current screen
        /// state so the rest of the HUD is redrawn.
        /// </summary>
        private void OnInitReplace()
        {
            _view.FirstButton.HideView();
            _view.FirstButton2.HideView();
            _view.SharkMessage.SetActive(false);
            OnScreenChanged(_state);
        }

        private void OnResetReplace()
        {
            _view.FirstButton.ShowView();
            _view.FirstButton2.Clear();
        }

        private void OnPause()
        {
            if (_state == ScreenState.None && _isUseActivity == false)
            {
                _transitions.Pause.Open();
            }
        }
        
        private void OnBackpack()
        {
            if (_state == ScreenState.None && _isUseActivity == false)
            {
                _transitions.Backpack.Open(BackpackManager.AttachMode.Hide);
            }
        }
        
        /// <summary>
        /// Opens crafting with the given item selected, under the same bare-HUD and no-activity
        /// rule.
        /// </summary>
        public void OnCrafting(string item)
        {
            if (_state == ScreenState.None && _isUseActivity == false)
            {
                _transitions.Crafting.Open(new CraftingStudiedManager.CraftOpenValue(true, false, item));
            }
        }
        
        /// <summary>
        /// Shows the tutorial cross for the item only once onboarding is done.
        /// </summary>
        public void CraftOpen(string item)
        {
            if (_saveGame.PlayerSettings.OnboardingDone)
            {
                ShowTutorialCross(item);
            }
        }

        /// <summary>
        /// Runs every tick and fires the stored timer callback once UtcNow reaches _dublonTimeOut.
        /// </summary>
        public void Step()
        {
            if (_onTimer != null && DateTime.UtcNow >= _dublonTimeOut) _onTimer();
        }

        /// <summary>
        /// When belt slot 0 holds a special item, both action buttons are set up from the belt's
        /// item pair, and a missing item gives a null key. Otherwise only the crosshair is hidden
        /// and the buttons keep their last setup.
        /// </summary>
        private void SetActionButtonIcons()
        {
            var itemUid0 = _belt[BeltController.Key].GetItem(0);
            if (itemUid0 != GameConstsModel.NoneItem && GameConstsModel.SpecialItems.Contains(itemUid0))
            {
                var item = _belt[BeltController.Key].Items.Value;
                var firstItem = item.Item1 ? item.Item1.Key : null;
                var secondItem = item.Item2 ? item.Item2.Key : null;
                _view.FirstButton.SetupButton(firstItem, WrapItemIcon(firstItem));
                _view.FirstButton2.SetupButton(secondItem, WrapItemIcon(secondItem));
                return;
            }
            
            _view.CrossHairController.Value.HideView();
        }
             /// <summary>
             /// With AutoReload on, events from a pointer other than _view.CurrentID are dropped.
             /// Under stop-pressing the exception is button 0 with no switchable belt activity,
             /// which still goes through. Nothing happens unless the player is in the On layer.
             /// </summary>
             private void OnPress(int index, bool press, PointerEventData eventData)
         {
             if (Setting.AutoReload)
             {
                 if (_isStopPressing)
                 {
                     // Under stop-pressing, the tapped button becomes the active one even if the
                     // event is then dropped.
                     _currentActiveButton = index;
                 
                     if (((_currentActiveButton == 0 && _activityController.TryGetActivitySwitchable(BeltController.Key, out var activity)) ||
                          _currentActiveButton != 0) && 
                         eventData.pointerId != _view.CurrentID)
                     {
                         return;
                     }
                 }
                 else if(eventData.pointerId != _view.CurrentID)
                 {
                     return;
                 }
             }
             
             if (_player.Is(Layer.On) == false)
             {
                 return;
             }

             if (press)
             {
                 // Outside stop-pressing, a press records both the pointer and the button before
                 // pressing it down.
                 if (_isStopPressing == false)
                 {
                     _view.CurrentID = eventData.pointerId;
                     _currentActiveButton = index;
                     PressDown(_view.ButtonsArray[_currentActiveButton].Input);
                     return;
                 }

                 // Same filter as above: a different pointer is ignored unless button 0 is active
                 // and has no switchable belt activity.
                 if (((_currentActiveButton == 0 && _activityController.TryGetActivitySwitchable(BeltController.Key, out var activity)) ||
                      _currentActiveButton != 0) && 
                     eventData.pointerId != _view.CurrentID)
                 {
                     return;
                 }
                 
                 PressDown(_view.ButtonsArray[_currentActiveButton].Input);
                 return;
             }
             
             // A release always lifts the current active button, which may differ from index.
             PressUp(_view.ButtonsArray[_currentActiveButton].Input);
         }

         /// <summary>
         /// Releases the input bound to the given belt cell, only on the bare HUD; index must lie
         /// within StoragesUtility.Cells.
         /// </summary>
         public void SelectCell(int index)
         {
             if (_state == ScreenState.None)
             {
                 PressUp(StoragesUtility.Cells[index].Item1);
             }
         }

        #endregion

        /// <summary>
        /// Driven by the belt's high-priority events and by BlockButtons; it selects the
        /// stop-pressing branch of OnPress.
        /// </summary>
        private void OnHideBelt(bool hide)
        {
            _isStopPressing = hide;
        }

        /// <summary>
        /// Lets a signal press a view button from code; values outside the enum are ignored.
        /// </summary>
        private void OnPressButton(TypeButtons type)
        {
            switch (type)
            {
                default:
                    return;
                case TypeButtons.Active:
                    _view.ActiveButton.Press();
                    return;
                case TypeButtons.First:
                    _view.FirstButton2.Press();
                    return;
                case TypeButtons.Second:
                    _view.FirstButton.Press();
                    return;
            }
        }

        private void OnSharkAttacked(bool isAttack)
        {
            _isSharkAttacked = isAttack;
        }
        
        private void ShowSharkMessage()
        {
        }

        /// <summary>
        /// Unlike the other open handlers, this one does not check activity use; only the screen
        /// state must be None.
        /// </summary>
        private void OnExitGame()
        {
            if (_state == ScreenState.None)
            {
                _transitions.ExitFromGame.Open();
            }
        }
    }
}
