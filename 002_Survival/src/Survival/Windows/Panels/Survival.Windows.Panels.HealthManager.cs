using Acme.Analytics;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using DefaultNamespace;
using Advertising.Enums;
using Construct.Replace.Signals;
using DefaultNamespace.RatingRaft;
using LoadLevelManager.Signals;
using Observer.Interfaces;
using Spreadsheets.Stepables;
using Survival.Controllers;
using Survival.Extensions;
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
  /// <summary>
  /// Status-bar panel for health, hunger and thirst; Step is the IStepable tick and IsPaused is
  /// read-only to callers.
  /// </summary>
  public class HealthManager : IHud, IPanel, IStepable
  {
    private readonly UIHudStatusBar _view;
    private readonly PlayerStatus _statusPlayer;
    private readonly AdvertiseShow _advertise;
    private readonly AnalyticsManager _analytics;
    /// <summary>
    /// Popups this panel may open, grouped in the nested Transitions type.
    /// </summary>
    private readonly HealthManager.Transitions _transitions;
    private readonly RatingRaftManager _ratingRaftManager;
    private readonly Pause _pause;
    private readonly UnloadLevel _unloadLevel;
    private readonly ScreenStateChange _screenStateChange;
    private readonly PlayerStatus _playerStatus;
    private readonly ReplaceSignals.Reset _replaceSignalsReset;
    private readonly ICharacteristicManager _characteristicsManager;
    /// <summary>
    /// Counters kept next to the _preloaded and _showVideo flags.
    /// </summary>
    private int _preload;
    private int _show;
    private RestoringType _restoringType;
    private bool _preloaded;
    /// <summary>
    /// Hunger and thirst are held as floats, so partial values are kept between steps.
    /// </summary>
    private float _currentHunger;
    private float _currentThirst;
    private IStatus _currentStatus;
    private bool _showVideo;
    private bool _isPaused;
    private ScreenState _screenState;
    /// <summary>
    /// Observer of a bool; _isUseActivity is read-only, so this panel never assigns it.
    /// </summary>
    private readonly IObserverLite<bool> _observableIsUseActivity;

    public string Uid { get; }

    private bool _isUseActivity { get; }

    public void Attach(Transform parent)
    {
    }

    public void Detach()
    {
    }

    public void Listen()
    {
    }

    public void Unlisten()
    {
    }

    public bool IsPaused { get; }

    public void Step()
    {
    }

    private void OnScreenStateChange(ScreenState screenState)
    {
    }

    private void OnPause(bool cond)
    {
    }

    private void OnLevelUnload()
    {
    }

    private void OnRestoringButton(RestoringType kind, UISimpleButton button)
    {
    }

    private void OnWatch(RestoringType type)
    {
    }

    /// <summary>
    /// The RestoringType is passed with the Result, so one completion callback can serve every kind
    /// of restore.
    /// </summary>
    private void OnCompleteVideo(Result result, RestoringType type)
    {
    }

    /// <summary>
    /// Takes only the RestoringType, so the button to lock follows from the kind.
    /// </summary>
    private void ButtonLocked(RestoringType type)
    {
    }

    public class Transitions
    {
      /// <summary>
      /// Readonly, so the signal reference cannot be replaced after construction.
      /// </summary>
      public readonly OpenSignal<YesNoPopupManager, YesNoPopupManager.Data> YesNoPopup;
    }
  }
}
