using Acme.Analytics;
using Acme.Gui.Interfaces;
using Acme.Localization.Controllers;
using DefaultNamespace;
using Advertising.Enums;
using Containers;
using Containers.Controllers;
using Containers.Models;
using Spreadsheets.Stepables;
using Survival.Controllers;
using Survival.Creator.Scales.IScales;
using Survival.Extensions;
using Survival.Models;
using Survival.Signals;
using Survival.Views.UIPanels;
using Survival.Widgets;
using UnityEngine;
using Zenject;

namespace Survival.Windows.Panels
{
  /// <summary>
  /// Crafting station panel; IStepable lets it be ticked through Step and skipped while IsPaused is
  /// set.
  /// </summary>
  public class FabricManager : IBackpack, IPanel, IStepable
  {
    private readonly UIFabricPanel _view;
    private readonly SelectionManager _selection;
    private readonly AdvertiseShow _advertise;
    private readonly StationManager _stations;
    private readonly LocalizationManager _localization;
    private readonly AnalyticsManager _analytics;
    private readonly StackContainer _container;
    private readonly UIDragItem _dragItem;
    private readonly TestAdvSwitch _advSwitch;
    /// <summary>
    /// Plain counters and flags, set only from inside this class.
    /// </summary>
    private int _clicked;
    private bool _isAdvEnable;
    private StationInstance _instance;
    /// <summary>
    /// A long, so counts beyond int range still fit.
    /// </summary>
    private long _seconds;
    private float _lastTime;
    /// <summary>
    /// Cached output storage state of the current StationInstance.
    /// </summary>
    private StationInstance.StoragesStateEnum _outputStorageState;

    public string Uid { get; }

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

    private void AdvSwitch(bool isAdvEnable)
    {
    }

    private bool PutFilter(SelectionManager.PutFilterData data)
    {
      return new bool();
    }

    /// <summary>
    /// Receives the cell, its index and its container, so the decision can depend on position as
    /// well as content.
    /// </summary>
    private bool FilterClick(Cell cell, int index, CellContainer storage)
    {
      return new bool();
    }

    private void OnClick(int index, IStorage storage)
    {
    }

    private void OnCollect()
    {
    }

    private void Refresh()
    {
    }

    private void OnVideo()
    {
    }

    /// <summary>
    /// Completion callback for a video shown through AdvertiseShow; it receives only the Result.
    /// </summary>
    private void OnComplete(Result advertiseResult)
    {
    }

    /// <summary>
    /// Only this class can change it; other code can read it but not pause it.
    /// </summary>
    public bool IsPaused { get; private set; }

    public void Step()
    {
    }
  }
}
