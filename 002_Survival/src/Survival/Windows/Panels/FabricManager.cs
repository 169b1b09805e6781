using System;
using System.Linq;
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

    public string Uid => _stations.Opened?.Kind;

    public void Attach(Transform parent)
    {
      _view.Attach(parent);
    }

    public void Detach()
    {
      _view.Detach();
    }

    /// <summary>
    /// The player's container beside the station's input and output.
    /// </summary>
    private IStorage[] Storages => new IStorage[] { _container, _instance.StorageInput, _instance.StorageOutput };

    /// <summary>
    /// Shows the station the player opened beside the player's container: a click moves a cell's
    /// things from one to the other.
    /// </summary>
    public void Listen()
    {
      _instance = _stations.Opened;
      _view.Listen(OnCollect, OnVideo, _dragItem);
      foreach (var storage in Storages)
      {
        _view.ContainerRegister(storage);
        _view.ContainerListen(OnClick, OnClick, storage);
        storage.Listen(Refresh);
      }
      AdvSwitch(_advSwitch.IsAdvEnable);
      Refresh();
    }

    public void Unlisten()
    {
      foreach (var storage in Storages)
      {
        storage.Unlisten(Refresh);
        _view.ContainerUnlisten(storage);
      }
      _view.Unlisten();
      _instance = null;
    }

    private void AdvSwitch(bool isAdvEnable)
    {
      _isAdvEnable = isAdvEnable;
    }

    /// <summary>
    /// The station takes a thing one of its recipes consumes; with no recipe chosen, the first such
    /// recipe is chosen.
    /// </summary>
    private bool PutFilter(SelectionManager.PutFilterData data)
    {
      var recipe = Array.FindIndex(_instance.Recipes, r => r.Consume.Any(x => x.ThingType == data.Item.Uid));
      if (recipe < 0)
        return false;
      if (!_instance.Manufacture.RecipeIsActual())
        _instance.SetRecipe(recipe);
      return true;
    }

    /// <summary>
    /// Receives the cell, its index and its container, so the decision can depend on position as
    /// well as content.
    /// </summary>
    private bool FilterClick(Cell cell, int index, CellContainer storage)
    {
      return new bool();
    }

    /// <summary>
    /// A click on a station's cell gives its things back to the player; on one of the player's
    /// cells it puts them into the station's input, where the station takes them.
    /// </summary>
    private void OnClick(int index, IStorage storage)
    {
      _clicked = index;
      var cell = storage[index];
      if (cell == null || cell.IsEmpty())
        return;
      if (storage == _instance.StorageInput || storage == _instance.StorageOutput)
      {
        if (_container.Put(cell.Thing.Uid, cell.Quantity, cell.Durability))
          cell.Reset();
      }
      else if (PutFilter(new SelectionManager.PutFilterData { Item = cell.Thing, Storage = _instance.StorageInput, Index = index }))
      {
        var input = Array.Find(_instance.StorageInput.Cells, c => c.IsEmpty() || c.Thing.Uid == cell.Thing.Uid);
        if (input == null)
          return;
        input.Put(cell.Thing, cell.Quantity, cell.Durability);
        cell.Reset();
      }
      storage.Fire();
      _instance.StorageInput.Fire();
    }

    /// <summary>
    /// Takes everything the station made into the player's container.
    /// </summary>
    private void OnCollect()
    {
      foreach (var cell in _instance.StorageOutput.Cells)
        if (!cell.IsEmpty() && _container.Put(cell.Thing.Uid, cell.Quantity, cell.Durability))
          cell.Reset();
      _instance.StorageOutput.Fire();
    }

    private void Refresh()
    {
      _outputStorageState = _instance.IsEmptyStorages(_instance.StorageOutput);
      _seconds = _instance.Manufacture.RecipeIsActual() ? _instance.GetRemainingTimeInSeconds(0) : 0;
      foreach (var storage in Storages)
        _view.Refresh(storage);
      _view.ShowButtonSpeedUp(_isAdvEnable && _seconds > 0, false);
    }

    private void OnVideo()
    {
      _advertise.ShowVideo("fabric_speed_up", OnComplete);
    }

    /// <summary>
    /// Completion callback for a video shown through AdvertiseShow; it receives only the Result.
    /// </summary>
    private void OnComplete(Result advertiseResult)
    {
      // A video that ends after the panel closed speeds nothing up.
      if (advertiseResult != Result.Success || _instance == null)
        return;
      _instance.AddTime(_seconds);
      Refresh();
    }

    /// <summary>
    /// Only this class can change it; other code can read it but not pause it.
    /// </summary>
    public bool IsPaused { get; private set; }

    /// <summary>
    /// Refreshes the panel once a second while it shows a station.
    /// </summary>
    public void Step()
    {
      if (_instance == null || Time.time - _lastTime < 1f)
        return;
      _lastTime = Time.time;
      Refresh();
    }
  }
}
