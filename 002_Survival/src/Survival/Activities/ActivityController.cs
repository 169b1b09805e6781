/*
 * Lays the items of a storage onto a fixed row of activity slots, acts on a slot when its button
 * is pressed, and at each late step advances the non-thing activities and publishes whether any
 * slot is in use. Init must run first, because it sizes the slot, cell and icon arrays and gathers
 * the non-thing activities from _activities. Activate(true) and Refresh rebuild the slots through
 * RefreshActivities. That rebuild also fills the icon cache and the pause flag that PressButton,
 * GetActiveIcons and ActivateNonThing read later.
 */
using Survival.Interfaces;
using Survival.Drawers;
using Things.Models;
using Things.Enums;
using System;
using Containers;
using Survival.Ai;
using System.Collections.Generic;
using System.Linq;
using Spreadsheets;
using Spreadsheets.Stepables;

namespace Survival.Activities
{
  public class ActivityController : ILateStepable
  {
    private readonly List<IActivity> _activities;
    private readonly IActivityIfEmpty _activityIfEmpty;
    private readonly ArmsDrawer _armsDrawer;
    private readonly CheckAggressiveEnemyNear _checkAggressiveEnemyNear;
    private IStorage _storage;

    private int _amountActivity;
    private IActivity[] _activeActivities;
    private Containers.Models.Cell[] _activeCells;
    private List<IActivityNonThing> _activityNonThings;
    private string[] _icons;
    private bool _isDisable;
    /// <summary>
    /// The selected slot is 0 after Activate(true) and -1 after Activate(false), and -1 means no
    /// slot is selected.
    /// </summary>
    private int _currentActiveButton;
    private string _lastItem;
    private float _pauseForNonThing;
    /// <summary>
    /// This is false while any non-thing activity reports ReasonToPause, and it is recomputed only
    /// in RefreshActivities.
    /// </summary>
    private bool _nonThingCanUse;
    private bool _lastCheck;
    private bool _lastPress;
    private IActivity _oldNonThingActivity;
    private bool _isReplaceNow;
    private bool _activityChanged;

    public bool IsPaused { get; }

    public void Init(int amountButtons, IStorage storage)
    {
      _amountActivity = amountButtons;
      _storage = storage;
      _icons = new string[_amountActivity];
      _activeActivities = new IActivity[_amountActivity];
      _activeCells = new Containers.Models.Cell[_amountActivity];
      // The controller starts disabled, so the first Activate(true) passes the check below and
      // refreshes.
      _isDisable = true;
      _activityNonThings = GetAllNonThing();
    }

    public void Activate(bool active)
    {
      Logger.Debug($"ActivityController active| {!_isDisable}->{active}");
      // Nothing happens when the requested state is already the current one; for example,
      // Activate(true) twice refreshes only once.
      if (active == !_isDisable)
      {
        return;
      }

      // The refresh runs before the selection is set. On the first activation _currentActiveButton
      // is still its default 0, so arms are drawn for slot 0; after Activate(false) it is -1, and
      // no arms are drawn during this refresh.
      if (active)
        RefreshActivities();

      _currentActiveButton = active ? 0 : -1;
      _isDisable = !active;
    }

    private void RefreshActivities()
    {
      var currentStorageItems = _storage.GetAll();

      // Every slot is cleared first, so a slot whose item has left the storage ends up empty.
      for (int i = 0; i < _amountActivity; i++)
      {
        _activeActivities[i] = null;
        _activeCells[i] = null;
      }

      var lastItemIndex = -1;

      for (var i = 0; i < currentStorageItems.Length; i++)
      {
        var item = currentStorageItems[i];
        if (item == null)
        {
          continue;
        }

        // Items claimed by a non-thing activity stay off the slots, and that activity takes its
        // slot later from the non-thing list.
        var currentActivity = CheckIfUsingNonThingItem(item);
        if (currentActivity != null)
        {
          _oldNonThingActivity = currentActivity;
          continue;
        }

        var activity = Get(item.Info.Use);
        // Get returns null for any ThingUse it does not list, so such items are skipped here and
        // never reach the switch's throwing default.
        if (activity == null || !activity.CanUse(item))
        {
          continue;
        }

        // Slot indices: 0 is left hand, consumables and two-handed use; 1 is right hand (and the
        // rod); 2 is head or equipment; 3 is body. This must match the indices in Get.
        var index = item.Info.Use switch
        {
          ThingUse.OnlyLeftHand => 0,
          ThingUse.Consumable => 0,
          ThingUse.LeftHandOrRightHand => 0,
          ThingUse.LeftHandOrRightHandOrEquipment => 0,
          ThingUse.TwoHands => 0,
          ThingUse.LeftHandOrTwoHands => 0,
          ThingUse.OnlyRightHand => 1,
          ThingUse.RightHandOrLeftHandWithShield => 1,
          ThingUse.RightHandOrLeftHand => 1,
          ThingUse.RightHandOrLeftHandOrEquipment => 2,
          ThingUse.OnlyHead => 2,
          ThingUse.OnlyBody => 3,
          ThingUse.FishingRod => 1,
          _ => throw new ArgumentOutOfRangeException()
        };

        // Storage order decides: when two items map to the same slot, the later one wins along
        // with its cell. For example, consumables at storage positions 2 and 5 leave the cell of
        // position 5 in slot 0.
        var lastItem = _activeActivities[index];

        _activeActivities[index] = activity;
        _activeCells[index] = _storage.Cells[i];
        if (lastItem != null && lastItem.Icon != activity.Icon)
          _lastItem = lastItem.Icon;
      }

      // Non-thing activities overwrite whatever slot their GetIndex names and leave it with no
      // cell, even over an item laid there above.
      _activityNonThings = GetAllNonThing();
      foreach (var nonThingActivity in _activityNonThings)
      {
        _activeActivities[nonThingActivity.GetIndex] = nonThingActivity;
        _activeCells[nonThingActivity.GetIndex] = null;
      }
      // This must follow the rebuild of _activityNonThings, because the flag is read from that
      // list.
      RefreshPauseForNonThing();

      // The icon array is rewritten in place, and GetActiveIcons hands out this same array, so
      // callers see each refresh.
      for (var i = 0; i < _amountActivity; i++)
      {
        var activity = _activeActivities[i];
        _icons[i] = activity == null ? null : activity.Icon;
        if (activity is WaterThing water)
          water.Refresh(true);
      }

      if (_currentActiveButton != -1)
      {
        DrawArms(lastItemIndex > -1 && _isReplaceNow ? lastItemIndex : _currentActiveButton, _isReplaceNow);
      }

      _activityChanged = false;
    }

    private IActivityNonThing ActivateNonThing()
    {
      // While any non-thing activity asks to pause, none is used and the arms drawer is not told
      // either.
      if (!_nonThingCanUse)
      {
        return null;
      }

      // A usable non-thing activity (those of the body's slot), the highest priority first, comes before the selected slot.
      var bodyItem = _activityNonThings.Where(activity => activity.Item.CanUse).OrderByDescending(activity => activity.Priority).FirstOrDefault();
      if (bodyItem != null)
        return bodyItem;

      // No slot is selected when _currentActiveButton is -1, that is while the controller is disabled.
      if (_currentActiveButton != -1 && _activeActivities[_currentActiveButton] is IActivityNonThing nonThing)
      {
        return nonThing;
      }
      else
      {
        // This is reached only when non-things may be used but none is chosen.
        _armsDrawer.OnNotNonThing();
        return null;
      }
    }

    public bool PressButton(int index)
    {
      // A press is handled only when _activityIfEmpty reports empty; otherwise not even the click
      // signal is sent.
      if (!_activityIfEmpty.IsEmpty())
      {
        return false;
      }

      _armsDrawer.DispatchClickSignal();
      // A usable non-thing activity takes the press whatever index was pressed.
      var nonThing = ActivateNonThing();
      if (nonThing != null)
      {
        nonThing.Use();
        return true;
      }

      // index must lie from 0 to the slot count minus one. A slot whose activity is still in use
      // ignores the press.
      if (_activeActivities[index] == null || _activeActivities[index].IsUsing)
      {
        return false;
      }

      // The slot's activity acts on the cell that gave it (a weapon swings the one on the belt).
      _activeActivities[index].Act(_activeCells[index]);
      return true;
    }

    private IActivity CheckIfUsingNonThingItem(Item item)
    {
      foreach (var activity in _activityNonThings)
      {
        if (activity.CheckIfUsingThis(item) == true)
          return activity;
      }

      return null;
    }

    public string[] GetActiveIcons()
    {
      return _icons;
    }

    public bool[] GetUses()
    {
      // A new array is built on each call, and empty slots read false.
      var res = new bool[_amountActivity];
      for (var i = 0; i < _amountActivity; i++)
      {
        res[i] = _activeActivities[i] != null && _activeActivities[i].IsUsing;
      }

      return res;
    }

    public bool IsBlinkingIcon()
    {
      float resTime = 0;
      // The largest PressUpTime is taken, and the icon blinks only when it is above 0 and at most
      // 3. For example, times 1.5 and 4 give 4, so no blink; an empty list gives 0, also no blink.
      foreach (var nonThing in _activityNonThings)
        if (resTime < nonThing.PressUpTime)
          resTime = nonThing.PressUpTime;

      return 0 < resTime && resTime <= 3;
    }

    public float GetDurability(int index)
    {
      if (_activeActivities[index] == null || _activeActivities[index].IsEmpty)
      {
        return 0;
      }
      else
      {
        return _activeActivities[index].Durability;
      }
    }

    private IActivity Get(ThingUse type)
    {
      // The slot chosen here must agree with the index switch in RefreshActivities. FishingRod
      // yields the first Fishing in _activities, or null when there is none, and the item is then
      // skipped.
      return type switch
      {
        ThingUse.Consumable => _activities[0],
        ThingUse.OnlyLeftHand => _activities[0],
        ThingUse.OnlyRightHand => _activities[1],
        ThingUse.LeftHandOrRightHand => _activities[0],
        ThingUse.RightHandOrLeftHandWithShield => _activities[1],
        ThingUse.LeftHandOrRightHandOrEquipment => _activities[0],
        ThingUse.RightHandOrLeftHand => _activities[1],
        ThingUse.RightHandOrLeftHandOrEquipment => _activities[2],
        ThingUse.OnlyHead => _activities[2],
        ThingUse.OnlyBody => _activities[3],
        ThingUse.TwoHands => _activities[0],
        ThingUse.LeftHandOrTwoHands => _activities[0],
        ThingUse.FishingRod => _activities.OfType<Fishing>().FirstOrDefault(),
        _ => null
      };
    }

    public void LateStep()
    {
      Step();
      Observables.IsUseActivity.SetValue(GetUses().Any(use => use));
    }

    private void Step()
    {
      if (IsPaused) return;

      foreach (var nonThing in _activityNonThings) nonThing.Step();
      // Only the first replaceable non-thing, in _activities order, has its damage time reset, and
      // only while _checkAggressiveEnemyNear.CanUseItem holds.
      var item = _activityNonThings.FirstOrDefault(activity => activity.CanToReplace);
      if (item != null && _checkAggressiveEnemyNear.CanUseItem)
      {
        item.ResetDamageTime();
      }
    }

    private void DrawArms(int index, bool fromReplace = false)
    {
      // An empty slot, or an activity already using the arm, gets the default arms, and such an
      // activity is switched off first.
      if (_activeActivities[index] == null || _activeActivities[index].IsUsingForArm)
      {
        if (_activeActivities[index] != null)
          _activeActivities[index].On = false;

        _armsDrawer.DrawDefaultArms();
      }
      else
      {
        if (_currentActiveButton != -1 && fromReplace)
          _activeActivities[index].DrawWithReplace();
        else
          _activeActivities[index].Draw();
      }
    }

    private List<IActivityNonThing> GetAllNonThing()
    {
      // Where keeps the order of _activities, which decides which non-thing wins in
      // CheckIfUsingNonThingItem and in Step.
      return _activities.Where(activity => activity is IActivityNonThing).Cast<IActivityNonThing>().ToList();
    }

    private void RefreshPauseForNonThing()
    {
      _nonThingCanUse = _activityNonThings.FirstOrDefault(item => item.ReasonToPause) == null;
    }

    /// <summary>
    /// Whether an activity is in use now, as the HUD follows it.
    /// </summary>
    public class ActivityObservables
    {
      /// <summary>
      /// This starts false and is set at every LateStep.
      /// </summary>
      public readonly Observer.Models.Observable<bool> IsUseActivity = new Observer.Models.Observable<bool>(false);
    }

    public ActivityObservables Observables { get; } = new ActivityObservables();

    /// <summary>
    /// The activity of the storage's first slot, when it has one that can be switched.
    /// </summary>
    public bool TryGetActivitySwitchable(string key, out IActivity activity)
    {
      // Before Init the array is null, so this gives false; otherwise it returns slot 0's
      // activity, and false when that slot is empty.
      activity = _activeActivities?.FirstOrDefault();
      return activity != null;
    }

    /// <summary>
    /// Lays the storage's items on the slots again, as the storage changes.
    /// </summary>
    public void Refresh() => RefreshActivities();
  }
}
