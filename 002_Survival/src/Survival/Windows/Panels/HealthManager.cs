/*
 * Drives the HUD bars for health, hunger and thirst and their restore buttons. Listen subscribes
 * to pause, level-unload and screen-state signals and draws the bars once; Step then redraws them
 * each frame. A restore button opens a yes/no popup, and agreeing shows a rewarded video whose
 * success calls DecreaseToMax on that status. Detach and level unload both drop the subscriptions
 * through Unlisten.
 */
using Acme.Analytics;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using DefaultNamespace;
using Advertising.Enums;
using Construct.Replace.Signals;
using LoadLevelManager.Signals;
using Observer.Interfaces;
using Spreadsheets.Stepables;
using Survival.Controllers;
using Survival.Models;
using Survival.Scales.Interfaces;
using Survival.Signals;
using Survival.Views.Panels;
using Survival.Widgets;
using Survival.Widgets.Enums;
using Survival.Widgets.UI.Button;
using UnityEngine;
using Zenject;

namespace Survival.Windows.Panels
{
  public class HealthManager : IHud, IPanel, IStepable
  {
    private readonly UIHudStatusBar _view;
    private readonly PlayerStatus _statusPlayer;
    private readonly AdvertiseShow _advertise;
    private readonly AnalyticsManager _analytics;
    private readonly HealthManager.Transitions _transitions;
    private readonly RatingRaftManager _ratingRaftManager;
    private readonly Pause _pause;
    private readonly UnloadLevel _unloadLevel;
    private readonly ScreenStateChange _screenStateChange;
    private readonly PlayerStatus _playerStatus;
    private readonly ReplaceSignals.Reset _replaceSignalsReset;
    private readonly ICharacteristicManager _characteristicsManager;
    private int _preload;
    private int _show;
    private RestoringType _restoringType;
    private bool _preloaded;
    private float _currentHunger;
    private float _currentThirst;
    private IStatus _currentStatus;
    private bool _showVideo;
    private bool _isPaused;
    private ScreenState _screenState;
    private readonly IObserverLite<bool> _observableIsUseActivity;

    public string Uid { get; }

    private bool _isUseActivity { get; }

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
      _pause.Unlisten(OnPause);
      _pause.Listen(OnPause);
      _unloadLevel.Listen(OnLevelUnload);
      _screenStateChange.Listen(OnScreenStateChange);
      _view.ListenRestoring(OnRestoringButton);
      // Starting the eased values at the real ones keeps the hunger and thirst bars from sliding
      // in from zero when the panel opens.
      _currentHunger = _statusPlayer.Hunger.Normalized();
      _currentThirst = _statusPlayer.Thirst.Normalized();
      // Runs one step at once so the bars and button locks are correct before the first frame.
      Step();
    }

    public void Unlisten()
    {
      _pause.Unlisten(OnPause);
      _unloadLevel.Unlisten(OnLevelUnload);
      _screenStateChange.Unlisten(OnScreenStateChange);
      _view.Unlisten();
    }

    public bool IsPaused => _isPaused;

    /// <summary>
    /// Health shows at once; the hunger and thirst bars move toward their values.
    /// </summary>
    public void Step()
    {
      // MoveTowards moves at most Time.deltaTime per frame on the normalized 0..1 scale, so the
      // bar crosses its whole length in about a second; going from 0.2 to 0.8 takes about 0.6 s.
      _currentHunger = Mathf.MoveTowards(_currentHunger, _statusPlayer.Hunger.Normalized(), Time.deltaTime);
      _currentThirst = Mathf.MoveTowards(_currentThirst, _statusPlayer.Thirst.Normalized(), Time.deltaTime);
      _view.SetStatus(RestoringType.Health, _statusPlayer.Health.Normalized());
      _view.SetStatus(RestoringType.Hunger, _currentHunger);
      _view.SetStatus(RestoringType.Thirst, _currentThirst);
      // Locks are recomputed every step, so a button unlocks as soon as its status drops below its
      // maximum.
      ButtonLocked(RestoringType.Health);
      ButtonLocked(RestoringType.Hunger);
      ButtonLocked(RestoringType.Thirst);
    }

    private void OnScreenStateChange(ScreenState screenState)
    {
      _screenState = screenState;
    }

    private void OnPause(bool cond)
    {
      _isPaused = cond;
    }

    private void OnLevelUnload()
    {
      Unlisten();
    }

    /// <summary>
    /// A status short of its maximum can be restored for a video, once the player agrees.
    /// </summary>
    private void OnRestoringButton(RestoringType kind, UISimpleButton button)
    {
      _restoringType = kind;
      _currentStatus = Status(kind);
      // A full status opens no popup, so no video is offered for it.
      if (_currentStatus.Value >= _currentStatus.Maximum)
        return;
      _transitions.YesNoPopup.Open(new YesNoPopupManager.Data
      {
        Uid = "restore_" + kind,
        OnYes = () => OnWatch(kind)
      });
    }

    private void OnWatch(RestoringType type)
    {
      _showVideo = true;
      _show++;
      _advertise.ShowVideo("restore_" + type, result => OnCompleteVideo(result, type));
    }

    private void OnCompleteVideo(Result result, RestoringType type)
    {
      // Cleared whatever the result, so a failed or skipped video does not leave the flag set.
      _showVideo = false;
      if (result != Result.Success)
        return;
      // Only a successful video restores the status; relocking right after keeps the button from
      // being offered again at once.
      Status(type).DecreaseToMax();
      _analytics.TrackEvent("restore_status", "type", type.ToString());
      ButtonLocked(type);
    }

    private void ButtonLocked(RestoringType type)
    {
      var status = Status(type);
      _view.LockRestoring(type, status.Value >= status.Maximum);
    }

    /// <summary>
    /// Any kind other than Health or Hunger resolves to Thirst.
    /// </summary>
    private IStatus Status(RestoringType type) =>
      type == RestoringType.Health ? _statusPlayer.Health : type == RestoringType.Hunger ? _statusPlayer.Hunger : _statusPlayer.Thirst;

    public class Transitions
    {
      public readonly OpenSignal<YesNoPopupManager, YesNoPopupManager.Data> YesNoPopup;
    }
  }
}
