/*
 * Runs a station upgrade panel with three slots: it binds the view's buttons, keeps each slot's
 * condition, start time and duration, and moves slot timers forward every frame. Listen must run
 * before Step or any button handler, because SetData fills the per-slot arrays that those handlers
 * read. A purchase goes from OnBuy through OnFirstBuy and OnBuyForMoney, then through the dublon
 * removal callback into OnEnoughOnBuy, which calls OnBuy again. A speed-up first frees the slot's
 * construct cell, then opens a transaction dialog or a promotion, and finishes in
 * OnEnoughOnSpeedUp, which restarts the building and passes the seconds on to the processes
 * manager.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Acme.Market;
using Adrvertise;
using Advertising.Enums;
using AdvancedShop.Offers.Things.TryRemove;
using Containers.Controllers;
using Containers.Models;
using DefaultNamespace;
using Dublons.Signals;
using Spreadsheets.Stepables;
using Spreadsheets.Time;
using Statistics.Signals;
using Survival.Controllers;
using Survival.Controllers.Processes;
using Survival.Drag.PlayerBackpacks;
using Survival.Interfaces;
using Survival.Models;
using Survival.Scales.DataBase;
using Survival.Signals;
using Survival.StationsUpgrades;
using Survival.Views.UIPanels;
using Markers.WinkSystem.StationProgress;
using UnityEngine;
using StationClose = Markers.WinkSystem.StationProgress.StationClose;

namespace Survival.Windows.Panels {
  using Const = global::Const.Const;

  public class StationUpgradableManager : BaseStationUpgradableManager, ICrafting, IPanel, IStepable, IBackpack {
    /// <summary>
    /// OnSpeedUp adds the slot index to this prefix to build a subscription key, so slot 2 uses
    /// "SpeedUp.Key.2".
    /// </summary>
    private const string SPEEDUP_KEY = "SpeedUp.Key.";
        
    private readonly UIStationUpgradablePanel _view;
    private readonly StationManager _stationManager;
    private readonly ProcessesManager _processesManager;
    private readonly LocalizationManager _localizationManager;
    private readonly StatisticsInc _statisticsInc;
    private readonly AddItemGroup _addItem;
    private readonly DublonSignals _dublonSignals;
    private readonly StationRecipeSelect _recipeSelect;
    private readonly StationRecipeReset _recipeReset;
    private readonly OnBack _onBack;
    private readonly AdvertiseShow _advertise;
    private readonly TryRemoveItems _removeItems;
    private readonly AnalyticsRaft _analyticsRaft;
    private readonly SubscriptionManager _subscriptionManager;
    private readonly EffectsData _effectData;
    private readonly PlayerManager _playerManager;
    private readonly PlayerBackpacksManager _playerBackpacksManager;
    private readonly ContainersProxy _containersProxy;
    private readonly BaseTimeProvider _timeProvider;
    private readonly StationClose _stationClose;
    private readonly ExtraSettings _extraSettings;
    private readonly ProcessesWindowsStarter _processesStarter;
    private readonly QuestStationsHelper _questStationsHelper;

    /// <summary>
    /// SetCosts indexes this array by the count of stations bought. IsEnableToUnlock and
    /// GetButtonText compare its length with _index.
    /// </summary>
    private readonly int[] _costs;
    /// <summary>
    /// SetData writes its three entries one at a time, so the array must already exist when Listen
    /// runs.
    /// </summary>
    private readonly int[] _speedUpCost;

    /// <summary>
    /// Chooses the slot that the buy and speed-up handlers act on. Listen resets it to 0 after the
    /// slots are set up.
    /// </summary>
    private int _index;
    
    private bool _isFirstBuy;
    /// <summary>
    /// Step updates slot timers only while this is set. OnExtend sets it and Unlisten clears it.
    /// </summary>
    private bool _isBeginCreate;
    
    /// <summary>
    /// Positions 0 to 2 match view slots 0 to 2. SetData fills these from the slots' Progress,
    /// Recipe and Duration entries.
    /// </summary>
    private LongEntry[] _cellConditions;
    private LongEntry[] _cellTimestamps;
    private LongEntry[] _cellDurations;

    private LongEntry _recipe;
    private int[] _speedUpVideos;

    /// <summary>
    /// Seconds left before the flash indicator next toggles. It counts down by the frame time in
    /// Step.
    /// </summary>
    private float _updatePeriod = 0.0f;
    private bool _flashing;
        
    public string Uid {
      get { return _view.Uid; }
    }

    public void Attach(Transform parent) {
      _view.Attach(parent);
      // Puts the current add-item value into the next-construct display as soon as the view is
      // attached.
      _view.UpdateNextConstruct(_addItem.Value);
    }

    public void Detach() {
      _view.Detach();
    }
    
    private StackContainer GetContainer() {
      return _containersProxy.Default;
    }

    public override void Listen() {
      // Type is taken from the view before base.Listen runs and before the view's Listen receives
      // it.
      Type = _view.Type;
      base.Listen();
            
      _view.Listen(Type, OnCollect, OnBack, OnCook, OnBuy, OnFirstBuy, OnSpeedUp, OnPremium);

      _view.BuyText.SetLocalization(_localizationManager.Get(Const.Buy));
      _view.BuyConstructText.SetLocalization(_localizationManager.Get(Const.BuyConstruct));
      _view.ComeBack.SetLocalization(_localizationManager.Get(Const.ComeBack));
      _view.AdvertisementText.SetLocalization(_localizationManager.Get(Const.Advertisement));
      
      // SetData must come before SetCosts and ActivateSlots, because both read the arrays it
      // fills.
      SetData();
      // OnComplete runs again on any change to the processes entry, including the change
      // RefreshProcessesOnSpeedUp makes.
      _subscriptionManager.Find(Const.PROCESSES).Changed +=
        (_, __) => OnComplete();
      _subscriptionManager.Find(Const.SPEAD_UP).Changed +=
        (_, __) => OnPremium();
      
      // Refresh runs after ActivateSlots, so once Listen finishes slot 0 is extended and slots 1
      // and 2 are collapsed, whatever their conditions are.
      SetCosts();
      ActivateSlots();
      Refresh();
      _index = 0;
      _view.PanelSwitch.SetActiveZero();
      
      _processesStarter.OnFirstProcessStarted = OnComplete;
      
      RefreshPanel();
    }

    public void Unlisten() {
      _view.Unlisten();
      base.Unlisten();

      // Clearing these makes Step stop timer updates and lets the next Step toggle the flash right
      // away.
      _isBeginCreate = false;
      _updatePeriod = 0;

      for (var i = 0; i < 3; ++i) {
        _view.Slots[i].Unlisten();

        _view.DriveRecipeSlots[i].StopAllCoroutines();
        _view.DriveRecipeSlots[i].Reset();
      }
    }

    public void Step() {
      if (_isBeginCreate) {
        for (var i = 0; i < 3; ++i) {
          if (_view.DriveRecipeSlots[i].Freeze) continue;
          if (!_view.DriveRecipeSlots[i].IsActive()) continue;
          // Once a slot has no time left, OnComplete runs and the loop stops, so later slots are
          // not updated in this frame.
          if (_processesManager.GetTotalSeconds(_cellTimestamps[i].Value, _cellDurations[i].Value) <= 0) {
            OnComplete();
            break;
          }
          _view.DriveRecipeSlots[i].Duration = _cellDurations[i].Value;
          // Timestamps are in milliseconds and durations in seconds. For example, a 120 s duration
          // started 30,000 ms ago gives CurrentTime 30 and a remaining TimeSpan of 90 s, shown as
          // one and a half minutes in the label's format.
          _view.DriveRecipeSlots[i].CurrentTime = (_timeProvider.GetTime() - _cellTimestamps[i].Value) / 1000;
          TimeSpan timeSpan = TimeSpan.FromSeconds((float) _cellDurations[i].Value -
                                                   (_timeProvider.GetTime() - _cellTimestamps[i].Value) / 1000.0f);
          // The label changes only when elapsed time is not negative, so a start time in the
          // future leaves the old text.
          if (_view.DriveRecipeSlots[i].CurrentTime >= 0) {
            _view.DriveRecipeSlots[i]._labelText.text =
              timeSpan.ToString(_view.DriveRecipeSlots[i]._labelTextFormat);
          }
        }
      }

      // Flashing
      _updatePeriod -= Time.deltaTime;
      if (_updatePeriod > 0) {
        return;
      }

      // The flag is read before it is flipped, so show and hide take turns every 0.75 s, a full
      // cycle of 1.5 s.
      if (_flashing) {
        _view.Flashing.Show();
      }
      else {
        _view.Flashing.Hide();
      }

      _flashing = !_flashing;
      _updatePeriod = 0.75f;
    }

    private void OnPremium() {
      // Sets the Reborn button's visibility from the view's premium state, then refreshes the Buy
      // and Reborn subscription displays.
      _view.Reborn.Visibility = _view.PremiumVisibility();
      _view.Buy.RefreshSub();
      _view.Reborn.RefreshSub();
    }

    private void SetCosts() {
      // The price is chosen by how many stations have been bought. For example, Count() of 1 shows
      // _costs[1], so Count() must stay below _costs.Length.
      _view.BuyingCost.SetText(_costs[Count()]);
      
      Refresh();
    }

    private int GetCost() {
      // Reads back the value that SetCosts wrote into the view.
      return _view.BuyingCost.Value;
    }

    private void ActivateSlots() {
      for (var i = 0; i < 3; ++i) {
        // A condition of 0 marks a slot as extended. The slot's Recipe field receives the
        // timestamp entry.
        _view.Slots[i].Extended = _cellConditions[i].Value == 0;
        _view.Slots[i].Progress.Value = _cellConditions[i].Value;
        _view.Slots[i].Duration.Value = _cellDurations[i].Value;
        _view.Slots[i].Recipe.Value = _cellTimestamps[i].Value;
      }
    }

    private void RefreshSpeedUps() {
      for (var i = 0; i < 3; ++i) {
        // Speed-up is enabled only on slots whose condition is 0. Its limit comes from
        // _speedUpCost for that slot.
        _view.Slots[i].SpeedUp.Enable = _cellConditions[i].Value == 0;
        _view.Slots[i].SpeedUp.Limit = _speedUpCost[i];
      }
    }


    private void Refresh() {
      _view.Slots[0].Extended = true;
      _view.Slots[1].Extended = false;
      _view.Slots[2].Extended = false;
    }

    public void RefreshPanel() {
      _stationManager.RefreshProgressOpen();
    }

    private List<WindowView> GetEffects(string uid) {
      // Builds a new two-element list on each call.
      return new List<WindowView> {
        new WindowEffect(),
        new WindowCondition(_view.transform)
      };
    }

    private void SetRecipe(StationRecipe recipe) {
      _view.RecipeText.SetText(recipe.Key);
      _view.RecipeImage.Source = recipe.Sprite;
      _view.RecipeRewardStatistics.Source = recipe.StatisticsIcon;
      _view.RecipeRewardCount.SetText(recipe.Count);
      _view.RecipeRewardMaxCount.SetText(recipe.Max);
    }

    private string GetButtonText() {
      // The last cost index shows the come-back text. For example, with four costs and _index 3
      // the button reads ComeBack.
      return _index == _costs.Length - 1 ?
        _localizationManager.Get(Const.ComeBack) : _localizationManager
          .Get(Const.Buy);
    }

    private bool IsEnableToUnlock() {
      // True while _index is still a valid position in _costs.
      return _costs.Length > _index;
    }

    private void OnCollect(int index) {
      var cell = _containersProxy.Buildings[index];
      StackContainer container = GetContainer();
      // The recipe is read before TryCollect so that it can be written back if the cell cannot be
      // released.
      var recipe = container.Recipe.Select(0, 0);
      
      // Nothing happens, not even a panel refresh, until the building in this slot reports it is
      // complete.
      if (!cell.IsComplete(_timeProvider)) {
        return;
      }
      
      container.TryCollect(recipe);
      
      // When the construct cannot allocate or the recipe is empty, the slot only shows its wait
      // marker.
      if (!_containersProxy.Construct.CanAllocate() || recipe == _items.Const.EMPTY) {
        _view.Slots[index].Wait.Visibility = Visibility.Show;
      } 
      else {
        _view.Slots[index].Wait.Visibility = Visibility.Hide;

        if (_containersProxy.Construct.TryDeallocate(cell, _timeProvider)) {
          // Once the cell is released, a new processing item starts at the current time with this
          // slot's duration.
          container.Process.Set(0, 0, new ProcessingItem {
            Item = container.Recipe.Select(0, 0),
            Timestamp = _timeProvider.GetTime(),
            Duration = _cellDurations[index].Value
          });
          _view.Slots[index].Wait.Visibility = Visibility.Hide;

          _view.DriveRecipeSlots[index].UsedItem = container.Recipe.Select(0, 0);
        } else {
          // If the release fails, the recipe read earlier goes back into the container and the
          // wait marker is shown.
          container.Recipe.Set(0, 0, recipe);
          _view.Slots[index].Wait.Visibility = Visibility.Show;
        }
      }
      
      RefreshPanel();
    }

    private void OnExtend(Cell cell, int index) {
      StackContainer container = GetContainer();
      LongEntry recipe = container.Recipe.Select(0, 0);

      // With no free construct space or no recipe, the slot waits and nothing is allocated.
      if (!_containersProxy.Construct.CanAllocate() || recipe == _items.Const.EMPTY) {
        _view.Slots[index].Wait.Visibility = Visibility.Show;
        return;
      }

      if (!_containersProxy.Construct.TryAllocate(cell, _timeProvider)) {
        NoSpace(index);
        return;
      }

      // Setting this lets Step start updating this slot's timer from the next frame.
      _isBeginCreate = true;
      _view.Slots[index].Extended = true;

      var speedUpCost = _view.Slots[index].SpeedUp.Limit;
      _view.DriveRecipeSlots[index].Duration = _cellDurations[index].Value;
      _view.DriveRecipeSlots[index].SpeedUpCost = speedUpCost;
      // The speed-up callback completes only if the construct cell is released.
      _view.DriveRecipeSlots[index].OnSpeedUp = () => {
        if (_containersProxy.Construct.TryDeallocate(cell, _timeProvider)) {
          OnComplete();
        }
      };
      _view.DriveRecipeSlots[index].OnComplete = () => {
        // The handler clears itself before calling OnComplete, so it fires at most once per
        // extension.
        _view.DriveRecipeSlots[index].OnComplete = null;
        OnComplete();
      };
      _view.DriveRecipeSlots[index].UsedItem = container.Recipe.Select(0, 0);
    }

    private void NoSpace(int index) {
      // Undoes the extended state that OnExtend set when allocation fails.
      _view.Slots[index].Extended = false;
      _view.Slots[index].Wait.Visibility = Visibility.Hide;
    }

    private void OnExtendBase(Cell cell, int index, int consume = 1) {
      var container = GetContainer();
      // Reads the item in column index of the collect grid, then consumes consume units of it, 1
      // by default, from the construct.
      var recipe = container.Collect.Select(0, index);

      _stationManager.RefreshProgressOpen();

      _containersProxy.Construct.TryConsume(
        new LongEntry {Item = recipe.Item, Count = consume}, _timeProvider);

      _containersProxy.Default.TryCollectCompleted(_timeProvider);
      RefreshPanel();
    }

    private void OnBack() {
      _onBack.Signal();
    }

    private void OnCook() {
      _stationManager.RefreshProgressOpen();
    }

    private StationRecipe GetRecipe() {
      return _recipeSelect.Recipes.Find(r => r.Key == _recipe.Item);
    }

    private void OnEnoughIngredients() {
      OnCook();
    }

    private void OnBuy(int index) {
      // A cost of 0 takes the free path, which sets up the recipe and slot directly and returns
      // before any payment code.
      if (GetCost() == 0) {
        var condition = _view.Slots[_index];
        var duration = condition.Duration;

        _recipe = _items.Find("Items.Library.Recipes.Healing.CheeseLayer");

        // Clear empties the whole recipe list, not just this entry, and then the recipe is added
        // once.
        if (_containersProxy.Default.Recipe.Contains(_recipe)) {
          _containersProxy.Default.Recipe.Clear();
        }

        // Times are in milliseconds, so the quest step completes only if the mixer was opened less
        // than a minute ago.
        if(_timeProvider.GetTime() - _questStationsHelper.OnIngredientMixerOpenOperation.StartTimeSpan < 60000)
          _questStationsHelper.OnIngredientMixerOpenOperation.Complete();
          
        _containersProxy.Default.Recipe.Add(new[] {_recipe});
        var _recipeLibrary = _view.RecipeLibrary.Cavalcade;

        // Copies each item of the slot's cavalcade into the recipe library's cavalcade, position
        // by position.
        for (var i = 0; i < condition.Cavalcade.Length; i++) {
          _recipeLibrary.Select(0, i).Item = condition.Cavalcade.Select(0, i).Item;
        }

        var operation = _questStationsHelper.OnIngredientMixerCreate;

        // The create operation is marked as made by the user only when the quest helper has one.
        if (operation != null) {
          operation.CreateByUser = true;
          operation.Complete();
        }

        _recipe = StationHelper.GetRecipe(_stationManager.Items.Recipes, condition.Item);
          

        // When the pending item can be removed, the recipe count is added before it. Otherwise it
        // is added at the end. The pending item is cleared only on the first branch.
        if (condition.Cavalcade.Remove(_itemForRemove, _stationManager.Windows)) {
          if (condition.Cavalcade.Prepend(_recipe.Count, _itemForRemove, _stationManager.Windows)) {
            _view.Slots[0].Collect.Reset();
            _addItem.Invoke(null);
          }
          _itemForRemove = null;
        }
        else if (condition.Cavalcade.TryAppend(_recipe.Count, _stationManager.Windows)) {
          _view.Slots[0].Collect.Reset();
          _addItem.Invoke(null);
        }

        _subscriptionManager.Find(Const.FAST_TIMER)
          .Refresh(_recipeSelect.Selected.IsThreeMinutesSkip());
        
        // The slot's duration is taken from the recipe's field before OnFirstBuy runs.
        duration.Value = _recipe.Field.Value;
        OnFirstBuy(index);
        
        RefreshSpeedUps();
        RefreshPanel();

        return;
      }
      
      // For a negative cost this refreshes to true and falls through to OnBuyForMoney. For a cost
      // of 3 it refreshes to false and opens the dialog.
      _subscriptionManager.Find(_view.UID).Refresh(GetCost() <= 0);

      if (GetCost() > 0) {
        // The dialog amount is the account price times the cost. For example, a price of 10 and a
        // cost of 3 gives 30.
        _playerManager.CallTransactionDialog(_dublonSignals.Account.Price * GetCost(), 
          () => _dublonSignals.Account.View.SetActive(true));
        return; 
      }
      
      OnBuyForMoney();
    }

    private void OnFirstBuy(int index) {
      // Before the first purchase, the backpack gets an ItemsForAdd with kits and delegate
      // cleared, created if none exists.
      if (Count() == 0) {
        ItemsForAdd obj = _playerBackpacksManager.FindItemsForAdd();
        
        if (obj == null) {
          obj = new ItemsForAdd();
        }

        obj.Kits = null;
        obj.DelegateAddItems = null;
        
        _playerBackpacksManager.AddItemForAdd(obj);
       
        // Records whether the first-buy flag was 0 before it is set to 1.
        _isFirstBuy = _subscriptionManager.Find(Const.FIRST_BUY).Value == 0;
        _subscriptionManager.Find(Const.FIRST_BUY).Refresh(1);
      }
      
      OnBuyForMoney();
      RefreshPanel();
    }
    
    private void OnBuyForMoney() {
      // The callback works out GetCost() only when it runs, not when it is registered.
      _view.DriveRecipeSlots[_index].BuyForMoney(() => {
        if (_dublonSignals.TrueRemove(GetCost())) {
          OnEnoughOnBuy();
        }
      });
    }
    
    private void OnEnoughOnBuy() {
      if (Count() == 0) {
        _analyticsRaft.BuyStationQuest(Const.STATIONS_FIRST_QUEST);
      }
      
      // The argument passed here only reaches OnFirstBuy. OnBuy picks its path from GetCost().
      OnBuy(Count() + 1);
    }

    private void OnSpeedUp(int index) {
      // Nothing happens unless the slot's construct cell can be released first.
      if (!_containersProxy.Construct.TryDeallocate(Cells[index], _timeProvider)) {
        return;
      }

      _subscriptionManager.Find(SPEEDUP_KEY + index).Refresh(true);
      
      var no = false;
      var yes = false;
      
      // Dublons are used in single mode, when the duration is over 18000 s (five hours), or when
      // the advert returns TEASER. Because of short-circuiting, the advert is shown only when the
      // first two checks fail. In single mode the dublon, video and hide steps all run.
      if (_extraSettings.IsSingle || _cellDurations[index].Value > 18000 || Constants.TEASER == _advertise.Execute(_view.Slots[index].Hint)) {
        OnSpeedUpDublons(_speedUpCost[index]);
      }
      else {
        no = true;
        yes = true;
      }
      
      if (_extraSettings.IsSingle || no) {
        OnSpeedUpVideo();
      }
      
      if (_extraSettings.IsSingle || yes) {
        _view.Slots[index].Wait.Visibility = Visibility.Hide;
      }
    }

    private void OnSpeedUpDublons(int cost) {
      // Elapsed seconds minus duration is negative while the slot is running. For example, 150 s
      // into a 600 s slot gives -450, and -(int)(-7.5) charges 7 minutes at the account price. The
      // callback then receives -450. Both use _index, not the tapped slot.
      var totalSecons = (_timeProvider.GetTime() - _cellTimestamps[_index].Value) / 1000.0f;
      var duration = totalSecons - _cellDurations[_index].Value;
      
      _playerManager.CallTransactionDialog(_dublonSignals.Account.Price * -(int) (duration / 60), 
        () => OnEnoughOnSpeedUp((long) duration), cost);
    }

    private void OnSpeedUpVideo() {
      // If a video was already granted for this slot, or in single mode, the slot completes at
      // once. On slot 1 the seconds are first copied to slot 0.
      if (_extraSettings.IsSingle || _speedUpVideos[_index] == 1) {
        _view.Slots[_index].Wait.Visibility = Visibility.Hide;
        
        if (_index == 1) {
          _view.DriveRecipeSlots[0].seconds = _view.DriveRecipeSlots[1].seconds;
        }
        
        OnComplete();
        return;
      }
      
      // Otherwise the construct cell is cancelled and a promotion is shown. Its reward skips the
      // slot's full duration.
      _containersProxy.Construct.TryCancel(Cells[_index], _removeItems, _extraSettings, _timeProvider);
      _view.Slots[_index].Wait.Visibility = Visibility.Hide;
        
      RefreshSlots();
        
      _view.Promotion.Show(() => OnEnoughOnSpeedUp(_cellDurations[_index].Value));
    }

    private void OnEnoughOnSpeedUp(long speedUpSecons) {
      // _index is read once here, so every step below acts on the same slot.
      var index = _index;
      
      ItemsForAdd itemsForAdd = _playerBackpacksManager.FindItemsForAdd() ?? new ItemsForAdd();

      itemsForAdd.Kits = null;
      itemsForAdd.DelegateAddItems = null;

      _playerBackpacksManager.AddItemForAdd(itemsForAdd);
      
      StackContainer container = GetContainer();
      LongEntry recipe = container.Recipe.Select(0, 0);
      
      _containersProxy.Construct.TryDeallocate(Cells[index], _timeProvider);
      _view.Slots[index].Wait.Visibility = Visibility.Hide;
      
      // Restarts the building with the recipe read above, then records it in the statistics and
      // writes it back to the container.
      _containersProxy.Buildings[index].Start(recipe, _timeProvider);
      
      _statisticsInc.Inc(recipe.Item, 1);
      container.Recipe.Set(0, 0, recipe);
      
      RefreshSlots();
      RefreshSpeedUps();
      RefreshPanel();
      RefreshProcessesOnSpeedUp(index, speedUpSecons);
    }
    
    private void RefreshSlots() {
      for (int i = 0; i < 3; ++i) {
        RefreshSlot(i);
      }
    }

    private void RefreshSlot(int index) {
      _view.Slots[index].Extended = _cellConditions[index].Value == 0;
      _view.Slots[index].Progress.Value = _cellConditions[index].Value;
    }
    
    private void RefreshProcessesOnSpeedUp(int index, long speedUpSeconds) {
      Debug.Log("index = " + index);
      // Turns the slot index into a drive-slot position. If no drive slot matches, only the back
      // signal fires.
      var o = FindByOrded(index);
      
      if (o == -1) {
        _onBack.Signal();
        return;
      }

      // The drive slot's own Index names the process and also indexes the cell arrays, so it must
      // be between 0 and 2.
      var i = _view.DriveRecipeSlots[o].Index;

      Debug.Log("i = " + i);
      
      _processesManager.OnSpeedUp(i, speedUpSeconds);
      
      var processes = _processesManager.Find(i);
      var recipe = GetCell(processes.Process);
      
      // The cell arrays are refreshed from the process's new cell after the speed-up is applied.
      _cellConditions[i].Set(recipe.Condition);
      _cellTimestamps[i].Set(recipe.Timestamp);
      _cellDurations[i].Set(recipe.Duration);
            
      _subscriptionManager.Find(Const.PROCESSES).Refresh(true);
    }

    
    private int FindByOrded(int index) {
      // A linear search that returns a position, or -1. For example, with drive slot indices {2,
      // 0, 1}, index 0 returns 1.
      for (int i = 0; i < _view.DriveRecipeSlots.Length; ++i) {
        if (_view.DriveRecipeSlots[i].Index == index) {
          return i;
        }
      }
      return -1;
    }
    
    private int ProcessesCount() {
      // Returns 0 when the current slot has condition 1 and a positive duration and timestamp.
      // Otherwise it returns 1.
      return _cellConditions[_index].Value == 1 
              && _cellDurations[_index].Value > 0
              && _cellTimestamps[_index].Value > 0 ? 0 : 1;
    }
    
    private int FindEmpty() {
      for (var i = 0; i < _cellConditions.Length; ++i) {
        // A slot counts as empty if its condition is 0 or it has no timestamp. The result is -1
        // when all three are in use.
        if (_cellConditions[i].Value == 0 || _cellTimestamps[i].Value == 0) {
          return i;
        }
      }
      
      return -1;
    }
    
    private int FindCellForBuy() {
      var cellConditions = _view.Slots;
      
      for (var i = 0; i < cellConditions.Length; ++i) {
        // Returns the first collapsed view slot. Right after Listen, Refresh makes this slot 1.
        if (!cellConditions[i].Extended) {
          return i;
        }
      }
      
      return -1;
    }

    private void SetData() {
      _cellConditions = new [] {_view.Slots[0].Progress, _view.Slots[1].Progress, _view.Slots[2].Progress};
      _cellTimestamps = new [] {_view.Slots[0].Recipe, _view.Slots[1].Recipe, _view.Slots[2].Recipe};
      _cellDurations = new [] {_view.Slots[0].Duration, _view.Slots[1].Duration, _view.Slots[2].Duration};

      // The video flags are read once as values here, so later changes to those keys are not seen
      // until Listen runs again.
      _speedUpVideos = new [] {View.SpeedUpVideo1_Key.Value, View.SpeedUpVideo2_Key.Value, View.SpeedUpVideo3_Key.Value};
      _speedUpCost[0] = _stationManager.View.FirstSpeedUpCost.Value;
      _speedUpCost[1] = _stationManager.View.SecondSpeedUpCost.Value;
      _speedUpCost[2] = _stationManager.View.ThirdSpeedUpCost.Value;
    }

    private void SetNext() {
      // The next view is shown only while the processes entry's value is 0.
      _view.NextView.SetActive(_subscriptionManager.Find(Const.PROCESSES).Value == 0);
    }

    public bool IsPaused { get; private set; }
  }
}
