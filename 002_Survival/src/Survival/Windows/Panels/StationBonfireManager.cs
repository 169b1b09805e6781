/*
 * Runs the production panel of an opened station: a row of slots whose items and three parallel
 * per-slot entry arrays (condition, timestamp, duration) are read from the station's data in
 * Attach and written back in SetData. Refresh rebuilds that state in a fixed order: it selects the
 * center slot and redraws the slots, rebuilds them from the processes manager or the chosen recipe
 * in SetNext, updates which view parts show, then persists. User input arrives through the view
 * and selection callbacks wired in Listen, and the buy, collect and speed-up handlers edit the
 * same arrays before redrawing. _index is the selected slot shared by all handlers, and Attach
 * must run before Listen, which reads the instance's name.
 */
using Survival.Controllers;
using System;
using System.Collections.Generic;
using System.Linq;
using Survival.Signals;
using Acme.Gui.Interfaces;
using Acme.Localization.Controllers;
using DG.Tweening;
using Containers;
using Containers.Controllers;
using Containers.Models;
using Spreadsheets;
using Spreadsheets.Stepables;
using Spreadsheets.Time;
using Statistics.Signals;
using Survival;
using Survival.Drag.PlayerBackpacks;
using Survival.Models;
using Survival.Views.UIPanels;
using Survival.Widgets;
using Things.Models;
using UnityEngine;
using Acme.Gui.Signals;
using Advertising.Enums;
using DefaultNamespace;
using Dublons.Signals;
using Survival.Utils;
using Survival.Windows.Panels;

namespace Survival.Windows.Panels
{
    public partial class StationBonfireManager : IBackpack, IPanel, IStepable
    {
        /// <summary>
        /// Popup open signals used by the panel: an alert keyed by a localization string, the
        /// not-enough-space popup with a list of actions, and the yes/no popup that confirms
        /// watching a video.
        /// </summary>
        public class Transitions
        {
            public readonly OpenSignal<AlertPopupManager, string> Alert;
            public readonly OpenSignal<NotEnoughSpacePopupManager, Action[]> NotEnoughSpaceOpen;
            public readonly OpenSignal<YesNoPopupManager, YesNoPopupManager.Data> YesVideo;
        }
        
        /// <summary>
        /// Panel state computed by GetCondition; RefreshAvailableItems uses InProgress to show the
        /// timer instead of the inventory and reason areas.
        /// </summary>
        private enum Condition
        {
            CanBuy,
            CanTake,
            InProgress,
        }

        /// <summary>
        /// Compared with the dragged item's key in OnDropZone and used by Step to find this
        /// station's instance.
        /// </summary>
        public string Uid => _view.Uid;
        
        private readonly UIStationBonfirePanel _view;
        private readonly StationManager _stationManager;
        private readonly ProcessesManager _processesManager;
        private readonly LocalizationManager _localizationManager;
        private readonly AdvertiseShow _advertise;
        private readonly PlayerBackpacksManager _playerBackpacksManager;
        private readonly DragInventoryManagerExtendable _dragInventoryManager;
        private readonly SelectionManager _selection;
        private readonly UIDragItem _dragItem;
        private readonly StatisticsInc _statisticsInc;
        private readonly Transitions _transitions;
        private readonly AddItemGroup _addItem;
        private readonly InteractableInterface.Signals.UpdateInterfaceTree _updateTree;
        private readonly DublonSignals _dublonSignals;
        private readonly BaseTimeProvider _timeProvider;
        /// <summary>
        /// Cumulative cost table read by GetCost, which charges the difference between two adjacent
        /// entries.
        /// </summary>
        private readonly int[] _costs;
        /// <summary>
        /// Speed-up costs of the opened station, replaced on each Attach; an empty array when the
        /// station has none, which makes GetCost return 0.
        /// </summary>
        private int[] _speedUpCost;

        /// <summary>
        /// Selected slot; it indexes _items and the cell arrays, and most handlers put it back to
        /// Constants.CenterOutput when they finish.
        /// </summary>
        private int _index;
        private StationInstance _instance;
        private Item[] _items;
        /// <summary>
        /// Per-slot state words such as "InProgress" or "Done" in Key; ProcessesCount counts the
        /// "InProgress" ones, and RefreshSlot reads Timestamp as an end time in ticks.
        /// </summary>
        private LongEntry[] _cellConditions;
        /// <summary>
        /// Per-slot timestamps; a Key of "Empty" marks free chained slots, and 0 in Timestamp means
        /// no time is set.
        /// </summary>
        private LongEntry[] _cellTimestamps;
        /// <summary>
        /// Per-slot durations: Key names the recipe or product and Timestamp the total time; slot
        /// 0's entry feeds the summary text.
        /// </summary>
        private LongEntry[] _cellDurations;
        /// <summary>
        /// Chosen recipe; null means none, and its Key selects the StationRecipe in GetRecipe.
        /// </summary>
        private LongEntry _recipe;

        /// <summary>
        /// Picks, among the view's inventory entries, the first whose product has a Unique value
        /// and returns its ItemsColumn storage, marking it active so every caller works on an
        /// active container.
        /// </summary>
        private StackContainer GetContainer()
        {
            var storage =
                _dragInventoryManager.Inventories[_view.Inventory,
                    (_dragInventoryManager.Inventories[_view.Inventory].FindIndex(d => d.Product.Unique != null),
                        typeof(ItemsColumn))];
            storage.Active = true;
            return storage;
        }

        public void Attach(Transform parent)
        {
            // The station opened, its slots' product queue and cells' entries (kept with its entries), and
            // its speed-up costs.
            _instance = _stationManager.Opened;
            var slots = _view.SlotStrings.Length;
            // With no saved items, builds one Product.None per slot so _items has the same length
            // as the slot strings.
            _items = _instance.Data.Product.Value ?? System.Linq.Enumerable.Repeat(0, slots).Select(_ => (Item)Product.None).ToArray();
            _cellConditions = _instance.Data.Cells("Condition", slots);
            _cellTimestamps = _instance.Data.Cells("Timestamp", slots);
            _cellDurations = _instance.Data.Cells("Duration", slots);
            _speedUpCost = _instance.Costs ?? new int[0];
            _view.Show();
            // Refresh runs last because every step in it indexes the arrays filled above.
            Refresh();
        }

        /// <summary>
        /// Returns 0 unless at least one cell is "InProgress" and _speedUpCost has more than
        /// processes + 1 entries. Otherwise it charges _costs[to] - _costs[from]: with 2
        /// in-progress cells and four speed-up entries, from is 1 and to is 2 (or the last index of
        /// _costs if that is shorter), so the price is _costs[2] - _costs[1].
        /// </summary>
        private int GetCost()
        {
            var data = _costs;
            var speedUp = _speedUpCost;
            var processesCount = ProcessesCount();
            var totalSpeedUp = processesCount > 0 && processesCount + 1 < speedUp.Length;

            if (!totalSpeedUp)
            {
                return 0;
            }

            var from = ProcessesCount() - 1;
            var to = Math.Min(from + 1, data.Length - 1);
            return data[to] - data[from];
        }

        /// <summary>
        /// Removes the panel's items from the drag inventories, deactivates the output column of
        /// the selected slot and puts _index back to 0.
        /// </summary>
        public void Detach()
        {
            if (_items != null && _items.Length > 0)
            {
                _dragInventoryManager.Inventories.Remove(_items);
            }

            foreach (var item in _items)
            
            {
                _dragInventoryManager.Inventories[_view.Outputs[_index].Column, typeof(ItemsColumn)].Active = false;
            }

            _index = 0;
        }

        /// <summary>
        /// Subscribes the input sources: storage clicks, storage drags and filter events all go to
        /// FilterClick, puts go through PutFilter, and the view's buttons go to the handlers below.
        /// </summary>
        public void Listen()
        {
            _selection.StorageClick += FilterClick;
            _selection.StorageDrag += FilterClick;
            _selection.Filter += FilterClick;
            _selection.Put += PutFilter;
            // Needs _instance, so Attach has to run before Listen.
            _view.Listen(_instance.Name, OnCollect, _dragItem, OnBack, OnCook, OnBuy, OnSpeedUp, OnFirstBuy, OnDropZone);

            for (var i = 0; i < _view.SlotStrings.Length; i++)
            {
                // A per-iteration copy, so each lambda keeps its own slot rather than the loop
                // variable's last value.
                var index = i;
                // The slot's first localization key resolves to "Start" when FindByOrded maps that
                // output back to this slot, and to "Connected" otherwise.
                _view.SlotStrings[index].LocalizeKeys[0] +=
                    _ => FindByOrded(_view.Outputs[index].Index) == index ? "Start" : "Connected";
            }

            for (var i = 0; i < _view.Buys.Length; i++)
            {
                var index = i;
                var buy = _view.Buys[index];
                // The visitor binds the buy button's click to OnBuy with this slot index; Unlisten
                // builds an equal visitor and calls Drop.
                var visitor = new InteractableInterface.InterfaceVisitor(buy.Button.onClick, OnBuy, index);
                visitor.Accept();
            }

            // A popup request from the backpack manager goes through OnFirstBuy, which may offer a
            // video first.
            _playerBackpacksManager.Transitions.HaveOpenPopup += OnFirstBuy;
        }

        /// <summary>
        /// Removes the selection, view, buy button and backpack subscriptions added by Listen.
        /// </summary>
        public void Unlisten()
        {
            _selection.StorageClick -= FilterClick;
            _selection.StorageDrag -= FilterClick;
            _selection.Filter -= FilterClick;
            _selection.Put -= PutFilter;
            _view.Unlisten();

            for (var i = 0; i < _view.Buys.Length; i++)
            {
                var index = i;
                var buy = _view.Buys[i];
                var visitor = new InteractableInterface.InterfaceVisitor(buy.Button.onClick, OnBuy, index);
                visitor.Drop();
            }

            _playerBackpacksManager.Transitions.HaveOpenPopup -= OnFirstBuy;
        }

        /// <summary>
        /// Offers the video confirmation when an advert is ready; otherwise buys slot index
        /// directly through the backpack manager.
        /// </summary>
        private void OnFirstBuy(int index)
        {
            if (_advertise.IsVideoReady())
            {
                ShowVideo();
            }
            else
            {
                _playerBackpacksManager.Buy(index);
            }
        }
        
        /// <summary>
        /// Stops all running tweens before opening the yes/no popup and then an alert. The popup's
        /// result goes to the Result overload of OnEnoughOnBuy, and closing it reports Done and
        /// Success to the backpack transitions.
        /// </summary>
        private void ShowVideo()
        {
            DOTween.KillAll();

            _transitions.YesVideo.Invoke("Confirms/BuyVideo", OnEnoughOnBuy, null).onClickClose += () =>
            {
                _playerBackpacksManager.Transitions.Done();
                _playerBackpacksManager.Transitions.Success();
            };
            
            _transitions.Alert.Invoke("Popups/AlertEn");
        }

        /// <summary>
        /// Only Result.Complete leads to the purchase; every other result leaves the state
        /// unchanged.
        /// </summary>
        private void OnEnoughOnBuy(Result result)
        {
            if (result != Result.Complete)
            {
                return;
            }

            OnEnoughOnBuy();
        }

        /// <summary>
        /// True until Attach sets _instance.
        /// </summary>
        public bool IsPaused => _instance == null;

        /// <summary>
        /// When the processes manager has nothing running and nothing to take, a station instance
        /// left at Progress 1 is reset to 0.
        /// </summary>
        public void Step()
        {
            if (_processesManager.IsInProgress == false && _processesManager.IsReadyToTake == false)
            {
                if (_stationManager.TryGetInstance(Uid, out var instance) && instance.Progress == 1)
                {
                    instance.Progress = 0;
                }
            }

            // Refreshes only when the timer's visibility disagrees with whether processes exist:
            // with one process and a hidden timer, true == false fails and RefreshAvailableItems
            // runs; once the timer is shown the check returns early.
            if (_processesManager.ProcessesCount > 0 == _view.Timer.activeSelf)
            {
                return;
            }

            RefreshAvailableItems();
        }

        /// <summary>
        /// Order matters: RefreshPanel selects the center slot, SetNext rebuilds the slot arrays,
        /// RefreshAvailableItems sets visibility, and SetData writes the rebuilt items and results
        /// back to the station.
        /// </summary>
        private void Refresh()
        {
            RefreshPanel();
            SetNext();
            RefreshAvailableItems();
            SetData();
        }

        /// <summary>
        /// Handles an item dropped on the panel; drops whose drag key is not this panel's Uid are
        /// ignored. A disabled product, or an enabled non-resource outside the center slot, goes to
        /// the buy dialog with OnClick or OnExtend as the action to confirm; a resource, or an
        /// enabled product in the center slot, is selected at once.
        /// </summary>
        private void OnDropZone()
        {
            if (_dragItem.Dragging.Key != Uid)
            {
                return;
            }
            
            var storage = _dragItem.Dragging.Value.Storage;
            var index = _dragItem.Dragging.Value.Index;
                
            if (storage[index].Product.IsEnabled == false)
            {
                var confirm = new ActionSystem.ConfirmAction(OnClick, index, storage);
                
                _playerBackpacksManager.OpenBuy(confirm);
                
                return;
            }
            
            if (index != Constants.CenterOutput
                && storage[index].Product.IsEnabled
                && storage[index].Product.Kind != Things.Enums.ThingClass.Resources)
            {
                var confirm = new ActionSystem.ConfirmAction(OnExtend, storage[index], index);
                _playerBackpacksManager.OpenBuy(confirm);

                return;
            }

            OnClick(index, storage);
        }

        /// <summary>
        /// Activates the container, selects the center slot, clears the storage selection and
        /// redraws every slot.
        /// </summary>
        private void RefreshPanel()
        {
            var storage = GetContainer();
            
            _index = Constants.CenterOutput;

            storage.Deselect();
            RefreshSlots();
        }

        /// <summary>
        /// Rewrites trailing timestamps and updates which parts of the view are visible for the
        /// current condition.
        /// </summary>
        private void RefreshAvailableItems()
        {
            var processesCount = ProcessesCount();
            var unlocked = _playerBackpacksManager.Unlocked[typeof(StationBonfireManager)];
            
            // Only acts while no cell is "InProgress"; otherwise the first pass breaks. Each slot
            // after the selected item's count gets Timestamp 0 and a Key made of the first
            // character of its key plus i: with count 1, four slots and keys "Empty", slots 2 and
            // 3 become "E1" and "E2".
            for (int i = _items[_index].Product.Count; i < _cellTimestamps.Length - 1; i++)
            {
                if (processesCount > 0)
                {
                    break;
                }
                
                _cellTimestamps[i + 1].Timestamp = 0;
                _cellTimestamps[i + 1].Key = _cellTimestamps[i + 1].Key[0] + i.ToString();
            }

            var condition = GetCondition();
            
            // Nothing unlocked shows the poster and moves the dock to 1900 instead of 500. The
            // timer replaces the available, inventory and reason areas while a cell runs;
            // inventory and reason then split on whether anything is unlocked.
            _view.Poster.SetActive(unlocked.Count == 0);
            _view.Dock.Offset = unlocked.Count == 0 ? 1900 : 500;
            _view.Timer.SetActive(condition == Condition.InProgress || processesCount > 0);
            _view.Available.SetActive(condition != Condition.InProgress && processesCount == 0);
            _view.Inventory.SetActive(condition != Condition.InProgress && processesCount == 0 && unlocked.Count > 0);
            _view.Reason.SetActive(condition != Condition.InProgress && processesCount == 0 && unlocked.Count == 0);

            // The selected slot is redrawn so its running time stays current.
            if (condition == Condition.InProgress || processesCount > 0)
            {
                RefreshSlot(_index);
            }

            // Unlocked entries whose remaining total is 0 have their inventory column cleared and
            // are removed from the unlocked list.
            if (unlocked.Count > 0)
            {
                for (int i = 0; i < unlocked.Count; i++)
                {
                    if (unlocked.Values[unlocked.Keys[i]].Remains.Total != 0)
                    {
                        continue;
                    }
                    
                    _dragInventoryManager.Inventories[_view.Inventory, (i, typeof(ItemsColumn))].Clear();
                    _playerBackpacksManager.Unlocked.Remove(typeof(StationBonfireManager), unlocked.Keys[i]);
                }
            }

            // A max-unlocked entry for this panel switches from the Min widget to Max, Buy and the
            // exclamation mark.
            _playerBackpacksManager.MaxUnlocked.TryGetValue(typeof(StationBonfireManager), out var maxUnlocked);
            _view.Min.gameObject.SetActive(maxUnlocked == null);
            _view.Max.gameObject.SetActive(maxUnlocked != null);
            _view.Buy.gameObject.SetActive(maxUnlocked != null);
            _view.Exclamation.SetActive(maxUnlocked != null);

            // Exclamation was set just above, so Min ends up shown when there is no max entry;
            // with one, Max gets SetActive(false) and Buy is made non-interactable.
            if (maxUnlocked == null)
            {
                _view.Min.SetActive(_view.Exclamation.activeSelf == false);
            }
            else
            {
                _view.Max.SetActive(_view.Exclamation.activeSelf == false);
                _view.Buy.Interactable.Interactable = _view.Exclamation.activeSelf == false;
            }
        }

        /// <summary>
        /// Decides whether a dragged cell may be put into this panel: false refuses it, true
        /// accepts it. A wrong storage kind or an index outside 0..Length-1 is refused, and an
        /// empty cell is accepted.
        /// </summary>
        private bool PutFilter(SelectionManager.PutFilterData data)
        {
            if (data.Data.Storage.TryGet<int>() != typeof(ItemsColumn)
                || data.Storage == null || data.Index >= data.Storage.Length
                || data.Index < 0)
            {
                return false;
            }

            var item = data.Storage[data.Data.Index].Product.Clone();

            if (item == null)
            {
                return true;
            }

            // The cloned product is set to a count of 1 before the checks.
            item.Count = 1;

            // A disabled product opens the buy dialog with this same put as the confirmed action,
            // and the put itself is refused.
            if (item.IsEnabled == false)
            {
                var confirm = new ActionSystem.ConfirmAction(PutFilter, data);
                
                _playerBackpacksManager.OpenBuy(confirm);
                
                return false;
            }
            
            // Outside the center slot only resources go straight in; anything else is routed
            // through the buy dialog with FilterClick.
            if (data.Index != Constants.CenterOutput
                && item.Kind != Things.Enums.ThingClass.Resources)
            {
                var confirm = new ActionSystem.ConfirmAction(FilterClick, data);
                
                _playerBackpacksManager.OpenBuy(confirm);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Selection callback: selects the clicked slot through OnClick and always returns false.
        /// </summary>
        private bool FilterClick(Cell cell, int index, CellContainer storage)
        {
            OnClick(index, storage);

            return false;
        }

        /// <summary>
        /// OnDrag may open a popup first; then the slot becomes selected, the chosen recipe is
        /// dropped and all slots redraw.
        /// </summary>
        private void OnClick(int index, IStorage storage)
        {
            OnDrag(index, storage);
            
            _index = index;
            _recipe = null;
            _dragInventoryManager.Reset(GetContainer());
            RefreshSlots();
        }

        /// <summary>
        /// Disabled products open the buy dialog; otherwise the center slot or a non-resource shows
        /// the not-enough-space popup without actions. Both reset the drag inventory, and a
        /// resource in a side slot passes with no popup.
        /// </summary>
        private void OnDrag(int index, IStorage storage)
        {
            if (storage[index].Product.IsEnabled == false)
            {
                _playerBackpacksManager.OpenBuy();
                _dragInventoryManager.Reset(GetContainer());
            }
            else if (index == Constants.CenterOutput
                     || storage[index].Product.IsEnabled == false
                     || storage[index].Product.Kind != Things.Enums.ThingClass.Resources)
            {
                _transitions.NotEnoughSpaceOpen.Invoke("Popups/NotEnoughEn", new Action[] { });
                _dragInventoryManager.Reset(GetContainer());
            }
        }

        /// <summary>
        /// Returns the index of the entry with the largest Remains.Count, keeping the earliest on
        /// ties, and 0 for storages of length 0 or 1. For counts 2, 5, 5 it returns 1, because the
        /// second 5 is not greater.
        /// </summary>
        private int FindEmptyOrFirst(IStorage storage)
        {
            var index = 0;

            for (var i = 1; i < storage.Length; i++)
            {
                if (index == -1 || storage[index].Remains.Count < storage[i].Remains.Count)
                {
                    index = i;
                }
            }

            return index;
        }

        /// <summary>
        /// The recipe is taken from the selected item before _index moves to the fullest storage
        /// entry, so the order of these two lines matters.
        /// </summary>
        private void SetRecipe()
        {
            _recipe = new LongEntry(_items[_index].Product.Unique, _index);
            _index = FindEmptyOrFirst(GetContainer().Storage);
            _dragInventoryManager.Reset(GetContainer());
            RefreshSlots();
        }

        /// <summary>
        /// A null _recipe passes a null key, and any result that is not a StationRecipe comes back
        /// as null.
        /// </summary>
        private StationRecipe GetRecipe()
        {
            return _instance.Construction.Get(_recipe?.Key) as StationRecipe;
        }

        /// <summary>
        /// Collects or queues the selected recipe's output: checks space, consumes inputs and sets
        /// the slot's timers.
        /// </summary>
        private void OnCollect(int index)
        {
            // Scans timestamps up to the first "Empty" key; if any set time has already come,
            // nothing is collected. Each other entry passed also clears slot 1's timestamp.
            foreach (var timestamp in _cellTimestamps)
            {
                if (timestamp.Key == "Empty")
                {
                    break;
                }
                
                if (timestamp.Timestamp > 0
                    && new DateTime(timestamp.Timestamp) <= _timeProvider.CurrentDateTime)
                {
                    return;
                }
                
                _cellTimestamps[1].Timestamp = 0;
            }

            var recipe = GetRecipe();
            // Quantity: min is recipe.Count for a "Done" cell and index + 1 otherwise, less the
            // running processes, divided by recipe.Count with a floor of 1. With recipe.Count 1,
            // index 4 not done and no processes, temp is 5 and 5 are made; with recipe.Count 2,
            // index 2 and one process, temp is 2 and 1 is made.
            var min = _cellConditions[index].Key == "Done" ? recipe.Count : index + 1;
            var temp = min - _processesManager.ProcessesCount;
            var product = _items[0].Product.Clone();

            product.Count = temp > 0 ? Math.Max(temp / recipe.Count, 1) : 1;

            // Pairs the product with a Paint currency item carrying the same count.
            var result = new Item[2];

            result[0] = product;
            result[1] = new Item(Currency.Paint, 0, new[] {product.Count});
            
            _dragInventoryManager.Reset(GetContainer());

            // Space is checked before anything is consumed, so a full inventory leaves the inputs
            // untouched.
            if (!GetContainer().Has(result[0], _dragInventoryManager.FirstInventories))
            {
                _transitions.NotEnoughSpaceOpen.Invoke("Popups/NotEnoughEn", new Action[] { });
                RefreshAvailableItems();
                return;
            }

            GetContainer().Add(result[0]);

            // RemoveEvenEmpty runs once for each Consume rule of the recipe.
            foreach (var (rule, count) in recipe.Consume)
            {
                _dragInventoryManager.RemoveEvenEmpty(rule, count, 0 - count);
            }

            // With no process running and more than one unit made, each rule also removes the
            // recipe's Additional items from the container and the inputs for the other units: for
            // 3 units, count * 2 more.
            if (_processesManager.ProcessesCount == 0
                && result[0].Count > 1)
            {
                foreach (var (rule, count) in recipe.Consume)
                {
                    foreach (var item in recipe.Additional)
                    {
                        GetContainer().Remove(item);
                    }
                        
                    _dragInventoryManager.RemoveEvenEmpty(rule, count * (result[0].Count - 1));
                }
            }

            product = result[0].Product.Clone();
            
            // Slot 0 produces immediately: statistics and the add-item signal get the product
            // count. Any other slot is queued as "Progress" ending recipe.Time ms from now, with a
            // duration of recipe.Time × count, so 30000 ms for 2 units gives 60000.
            switch (_index)
            {
                case 0:
                    result[0] = product;
                    result[0].Count--;

                    _statisticsInc[Guids.Deeds.Crafted] += product.Count;
                    _addItem.Sender().AddItem(product.Unique, product.Count).Send();
                    RefreshSlot(_index);
                    break;
                default:
                    _cellConditions[_index].Key = "Progress";
                    _cellConditions[_index].Timestamp =
                         (_timeProvider.CurrentDateTime + TimeSpan.FromMilliseconds(recipe.Time)).Ticks;
                    _cellDurations[_index].Key = recipe.GetKey();
                    _cellDurations[_index].Timestamp = (long) recipe.Time * product.Count;
                    
                    break;
            }

            // Slot 0's timestamp is set to the end of the whole batch, then the center slot is
            // selected again.
            _cellTimestamps[0].Timestamp =
                (_timeProvider.CurrentDateTime + TimeSpan.FromMilliseconds(recipe.Time * product.Count)).Ticks;
            _index = Constants.CenterOutput;
            _dragInventoryManager.Reset(GetContainer());
            RefreshAvailableItems();
        }

        /// <summary>
        /// Shows the must-spend alert, whose close kills all tweens, and tries the coin purchase
        /// right away.
        /// </summary>
        private void OnExtend(Cell cell, int index)
        {
            _transitions.Alert.Invoke("Popups/Alert/HaveToSpendEn").onClickClose += () => DOTween.KillAll();
            OnExtendBase(cell, index);
        }

        /// <summary>
        /// Tries a coin purchase for slot index with no given cost; tweens are killed only when it
        /// succeeds.
        /// </summary>
        private void OnExtendBase(Cell cell, int index)
        {
            if (MoneyPurchase(CurrencyType.Coin, null, index) == false)
            {
                return;
            }

            DOTween.KillAll();
        }

        /// <summary>
        /// Returns the selection to the center slot and redraws.
        /// </summary>
        private void OnBack()
        {
            _index = Constants.CenterOutput;
            _dragInventoryManager.Reset(GetContainer());
            RefreshSlots();
        }

        /// <summary>
        /// Cooking starts by fixing the recipe in SetRecipe.
        /// </summary>
        private void OnCook()
        {
            SetRecipe();
        }

        /// <summary>
        /// Opens the buy popup; the rest happens only when it closes: the slot is selected, checked
        /// by OnDrag, bought and the view refreshed.
        /// </summary>
        private void OnBuy(int index)
        {
            _transitions.NotEnoughSpaceOpen.Invoke("Popups/BuyEn", new Action[] { }).onClickClose += () =>
            {
                _index = index;
                OnDrag(index, GetContainer().Storage);
                _dragInventoryManager.Reset(GetContainer());
                _playerBackpacksManager.Buy(_index);
                RefreshAvailableItems();
            };
        }

        /// <summary>
        /// Runs after the video popup completes: pays through the add-item group, completes or adds
        /// slot _index and reports Done and Success.
        /// </summary>
        private void OnEnoughOnBuy()
        {
            _playerBackpacksManager.Payment(_addItem);
            _playerBackpacksManager.CompleteOrAdd(_index);
            _playerBackpacksManager.Done();
            _playerBackpacksManager.Transitions.Success();
        }

        /// <summary>
        /// Charges GetCost in premium currency; a failed purchase changes nothing.
        /// </summary>
        private void OnSpeedUp(int index)
        {
            var cost = GetCost();

            if (MoneyPurchase(CurrencyType.Premium, cost, index) == false)
            {
                return;
            }
            
            var temp = ProcessesCount() - 1;
            var ordem = _items[0].Product.Ordered;

            // The same cost is counted in both premium statistics.
            _statisticsInc[Guids.Deeds.PremiumCrafted] += cost;
                    
            _statisticsInc[Guids.Aggregated.DonatedPrem] += cost;

            // Clears slot 0's timestamp and the one of the last running cell.
            _cellTimestamps[0].Timestamp = 0;

            _cellTimestamps[temp].Timestamp = 0;
            
            // Rewrites ordem - temp entries, starting after the selected slot (or at 1 for slot
            // 0), to one second before entry i + 1, or one second before now when that entry is 0.
            // With _index 0, j equals i + 1, so each entry just moves one second earlier.
            for (int i = 0, j = _index > 0 ? _index + 1 : 1; i < ordem - temp; i++, j++)
            {
                _cellTimestamps[j].Timestamp = ((_cellTimestamps[i + 1].Timestamp == 0
                                                    ? _timeProvider.CurrentDateTime
                                                    : new DateTime(_cellTimestamps[i + 1].Timestamp)) - TimeSpan.FromSeconds(1)).Ticks;
            }
            
            RefreshSlots();
        }

        /// <summary>
        /// Pays the speed-up price indexed by the running-cell count, one lower when something is
        /// ready to take; 2 cells and a ready item use _speedUpCost[1]. Failure shows the
        /// "Alert/NoDublons" popup.
        /// </summary>
        private void OnEnoughOnSpeedUp()
        {
            if (MoneyPurchase(CurrencyType.Premium, _speedUpCost[ProcessesCount() - (_processesManager.IsReadyToTake ? 1 : 0)], _index))
            {
                return;
            }

            ShowPopup("Alert/NoDublons");
        }

        /// <summary>
        /// Builds the full key from "Popups/", the key and the current language prefix, e.g.
        /// "Popups/Alert/NoDublons" plus the prefix.
        /// </summary>
        private void ShowPopup(string key)
        {
            _transitions.Alert.Invoke("Popups/" + key + _localizationManager.LanguageToPrefix());
        }

        /// <summary>
        /// Redraws one slot per condition entry; Attach fetches each cell array with the slot
        /// count.
        /// </summary>
        private void RefreshSlots()
        {
            for (var index = 0; index < _cellConditions.Length; index++)
            {
                RefreshSlot(index);
            }
        }

        /// <summary>
        /// Turns one slot's entries into its four strings, fill amount and colors.
        /// </summary>
        private void RefreshSlot(int index)
        {
            var processesCount = ProcessesCount();
            var condition = _cellConditions[index].Key == "InProgress";
            // Fill for an "InProgress" cell is 1 minus the remaining seconds over the duration,
            // clamped to 0..1, so a quarter of the duration left gives 0.75. Other cells show 0.
            var progress = condition
                ? Mathf.Clamp01(1 - new DateTimeSpan(_cellConditions[index].Timestamp - _timeProvider.CurrentDateTime.Ticks).ToSeconds
                / (float) _cellDurations[index].Timestamp)
                : 0;
            // Done means processes are running and this slot has no timestamp.
            var done = processesCount > 0 && _cellTimestamps[index].Timestamp == 0;
            var time = new DateTimeSpan(_cellDurations[index].Timestamp).TotalTimeSpan;
            // The linked slot found by FindByOrded decides the text; a zero timestamp or a key not
            // starting with 'I' counts as empty.
            var cond = _cellTimestamps[FindByOrded(index - 1)];
            var findEmpty = cond.Timestamp == 0 || cond.Key[0] != 'I';
            // The formatted duration is shown unless processes run, this slot is not done, the
            // linked slot is not empty and the last slot's key is "Empty"; then the linked slot's
            // condition key (when this slot has no timestamp) or its condition time is shown.
            var timestamp = processesCount == 0 || done || findEmpty
                || _cellTimestamps[_cellTimestamps.Length - 1].Key != "Empty"
                ? new DateTimeSpan(_cellDurations[index].Timestamp).FormatSeconds()
                : findEmpty ? string.Empty
                    : _cellTimestamps[index].Timestamp == 0 ? _cellConditions[FindByOrded(index - 1)].Key
                    : new DateTimeSpan(_cellConditions[FindByOrded(index - 1)].Timestamp).FormatSeconds();
            // A zero timestamp or a "Done" cell is formatted as stored; otherwise the time left
            // until the timestamp.
            var nextTime =
                _cellTimestamps[index].Timestamp == 0 || _cellConditions[index].Key == "Done"
                    ? new DateTimeSpan(_cellTimestamps[index].Timestamp).FormatSeconds()
                    : new DateTimeSpan(_cellTimestamps[index].Timestamp - _timeProvider.CurrentDateTime.Ticks).FormatSeconds();
            var ordered = processesCount == 0 || _cellTimestamps[index].Timestamp == 0;
            var level = _cellConditions[index].Key == "Done" ? 1 : 0;
            // Slots without a duration show no total.
            var sum = _cellDurations[index].Timestamp == 0 ? TimeSpan.Zero : _processesManager.GetSum();

            _view.SlotStrings[index][0] = string.Empty;
            // Second line: the product name when done, the count when free, else the time text.
            // Slot 0's third and fourth lines show the total sum or its own duration; other slots
            // show nothing when done or free, else "Left" and the time left.
            _view.SlotStrings[index][1] = done ? _items[index].Product.GetName()
                : ordered ? _items[index].Product.Count.ToString()
                : timestamp;
            _view.SlotStrings[index][2] = index == 0 ? (sum.Ticks > 0 ? sum.FormatSeconds() : time.FormatSeconds())
                : done || ordered ? null
                : "Left";
            _view.SlotStrings[index][3] = index == 0 ? (sum.Ticks > 0 ? sum.FormatSeconds() : time.FormatSeconds())
                : done || ordered ? null
                : nextTime;
            _view.SlotFill[index].fillAmount = progress;
            // Running or done slots take red from the Process level and green and blue from level
            // (1 when "Done"); others use Free colors. Alpha always comes from Free.
            _view.Frames[index].color = new Color
            (
                condition || done ? SlotColors[Level.Process].r : SlotColors[Level.Free].r,
                condition || done ? SlotColors[level].g : SlotColors[Level.Free].g,
                condition || done ? SlotColors[level].b : SlotColors[Level.Free].b,
                SlotColors[Level.Free].a
            );
            // The fill always uses Process red and alpha with green and blue of the current level.
            _view.SlotFill[index].color = new Color
            (
                SlotColors[Level.Process].r,
                SlotColors[level].g,
                SlotColors[level].b,
                SlotColors[Level.Process].a
            );
        }

        /// <summary>
        /// Walks back along the Ordered links to find the slot a chain hangs from. It returns 0
        /// when the item at index (or index + 1 for a nonzero index) has Ordered 0; otherwise it
        /// steps back by each item's Ordered at most _items[0].Ordered - 1 times, stopping when the
        /// reached item's Ordered plus the step equals slot 0's. With _items[0].Ordered 1 the loop
        /// never runs and index is returned.
        /// </summary>
        private int FindByOrded(int index)
        {
            if (_items[index == 0 ? index : index + 1].Product.Ordered == 0)
            {
                return 0;
            }
            
            var find = index;

            for (var i = 1; i < _items[0].Product.Ordered; i++)
            {
                var result = _items[find].Product.Ordered;

                if (_items[find - result].Product.Ordered + result == _items[0].Product.Ordered)
                {
                    break;
                }

                find -= result;
            }

            return find;
        }

        /// <summary>
        /// Counts cells whose key is "InProgress"; this is separate from
        /// _processesManager.ProcessesCount, which other methods read.
        /// </summary>
        private int ProcessesCount()
        {
            var count = 0;

            foreach (var cellCondition in _cellConditions)
            {
                count += cellCondition.Key == "InProgress" ? 1 : 0;
            }

            return count;
        }

        /// <summary>
        /// Counts leading slots with no timestamp and Ordered 0, stopping at the first occupied
        /// one: free slots 0 and 1 then a busy slot 2 give 2.
        /// </summary>
        private int FindEmpty()
        {
            var free = 0;
            
            for (var i = 0; i < _items.Length; i++)
            {
                if (_cellTimestamps[i].Timestamp != 0
                    || _items[i].Product.Ordered != 0)
                {
                    break;
                }

                free++;
            }

            return free;
        }

        /// <summary>
        /// Chooses the panel state from unlocked backpacks, the selected count and the slot timers.
        /// </summary>
        private Condition GetCondition()
        {
            var unlocked = false;
            
            foreach (var key in _playerBackpacksManager.Unlocked)
            {
                foreach (var value in key.Value.Values)
                {
                    // Each inner loop stops at its first value with a positive remaining total.
                    unlocked = value.Remains.Total > 0;

                    if (unlocked)
                    {
                        break;
                    }
                }
            }
            
            var processesCount = ProcessesCount();
            var total = _items[_index].Product.Count;
            
            // With no running cell, every slot holding a duration lowers the selected total by
            // one.
            if (processesCount == 0)
            {
                foreach (var value in _cellDurations)
                {
                    if (value.Timestamp != 0)
                    {
                        total -= 1;
                    }
                }
            }

            // Something is available when the first free slot has no timestamp or the slot linked
            // to the first output has none.
            var cond = _cellTimestamps[FindByOrded(Constants.FirstOutput)];
            var availableItem = _cellTimestamps[FindEmpty()].Timestamp == 0
                                || cond.Timestamp == 0;
            
            // Nothing unlocked and nothing available means InProgress; otherwise CanTake when the
            // total is used up or a slot is available and the manager has an item ready, else
            // CanBuy. For example, unlocked, no slot free, ready and total 0 gives CanTake.
            return unlocked == false && availableItem == false
                ? Condition.InProgress
                : (total == 0 || availableItem) && _processesManager.IsReadyToTake
                    ? Condition.CanTake
                    : Condition.CanBuy;
        }

        /// <summary>
        /// Writes the panel state back to the station: a copy of the items array and, as results,
        /// the first duration entries, as many as slot 0's Ordered.
        /// </summary>
        private void SetData()
        {
            // span is the time from the date BeginOfYear returns for now to today.
            var span = DateTime.Today - (BeginOfYear(DateTime.Now)).Date;
            var index = _items[0].Product.Ordered;
            var results = new LongEntry[index];
            
            Array.Copy(_cellDurations, results, results.Length);

            // Clone creates a new array holding the same elements.
            _instance.Data.Product.Value = (Item[])_items.Clone();

            // The stored item 0's Timestamp is the current time minus span, in rounded minutes.
            _instance.Data.Product.Value[0].Product.Timestamp = (new DateTimeSpan(_timeProvider.CurrentDateTime.Ticks) - span).ToMinutes.Round();

            for (var i = 0; i < results.Length; i++)
            {
                // Entry i loses its Key while slot 0's timestamp exceeds i × 86400000, so entry 0
                // is cleared whenever that timestamp is positive.
                if (_cellTimestamps[0].Timestamp - i * 86400000 > 0)
                {
                    results[i].Key = null;
                }
            }

            _instance.Data.Results.Value = results;
        }

        /// <summary>
        /// Rebuilds the slot arrays from the processes manager when something is running, or from
        /// the chosen recipe when idle.
        /// </summary>
        private void SetNext()
        {
            // True while the manager runs or has an item ready; the idle path uses it for hasMax.
            var condition = _processesManager.IsInProgress || _processesManager.IsReadyToTake;
            var current = false;

            foreach (var cond in _cellConditions)
            {
                if (cond.Key == "InProgress")
                {
                    current = true;
                    break;
                }
            }

            // The manager path is taken when the manager has processes, or when it runs with time
            // left but no cell is marked "InProgress".
            if (current == false && _processesManager.IsInProgress
                && _processesManager.Remains != TimeSpan.Zero
                || _processesManager.ProcessesCount > 0)
            {
                for (var j = 0; j < _items.Length; j++)
                {
                    // Side slots that already hold a non-"Empty" key with a time are left as they
                    // are.
                    if (j > 0 && _cellTimestamps[j].Key != "Empty"
                        && _cellTimestamps[j].Timestamp > 0)
                    {
                        continue;
                    }

                    // A slot with no process is cleared. From a free side slot keyed "Empty", the
                    // following slots get timestamp 1 and chained keys up to an "Empty" slot with
                    // a time: from slot 1 with four slots, slot 1 becomes "Empty1" and slot 2
                    // "Empty2".
                    if (_processesManager.TryGetProcess(j, out var item) == false)
                    {
                        _items[j] = Product.None;
                        _cellDurations[j].Key = null;
                        _cellDurations[j].Timestamp = 0;

                        if (j <= 0 || _cellTimestamps[j].Key != "Empty")
                        {
                            continue;
                        }

                        var begin = j;

                        for (var i = j + 1; i < _items.Length; i++)
                        {
                            if (_cellTimestamps[i].Key == "Empty" && _cellTimestamps[i].Timestamp > 0)
                            {
                                break;
                            }
                            
                            _cellTimestamps[i].Timestamp = 1;
                            _cellTimestamps[begin].Key = "Empty";
                            _cellTimestamps[begin].Key += _cellTimestamps[i].Timestamp == 0
                                ? (i - j + 1).ToString()
                                : (i - j).ToString();
                            begin = i;
                        }

                        continue;
                    }

                    // A running slot takes its item and timestamp from the manager; the duration
                    // key is the product key, or for a chained product its first name or the
                    // unknown key. An item without a name gets timestamp 1.
                    _cellDurations[j].Timestamp = Math.Max(_cellDurations[j].Timestamp, 0);
                    _cellDurations[j].Key = item.Product.Ordered == 0 ? item.Product.GetKey()
                        : item.Product.Name[0] == null ? Keys.Productive.Unkown : item.Product.Name[0];
                    _items[j] = _processesManager.GetItem(j).Clone();
                    _cellTimestamps[j].Timestamp = item.Name == null ? 1 : _processesManager.GetItem(j).Product.Timestamp;
                }
                
                // length is the last slot index when an item is ready, otherwise the manager's
                // process count minus 1.
                var length = _processesManager.IsReadyToTake ? _items.Length - 1 : _processesManager.ProcessesCount - 1;
                
                for (var j = 0; j < _items.Length; j++)
                {
                    // Slot 0 shows the Progress key with the duration of slot length, or
                    // ReadyToTake with Ordered 1 when length is 0.
                    if (j == 0)
                    {
                        _items[j].Product.Ordered = 0;
                        _cellTimestamps[j].Key = Keys.Cell.Progress;
                        _cellTimestamps[j].Timestamp = new DateTimeSpan(_cellDurations[length].Timestamp).ToSeconds;

                        if (length == 0)
                        {
                            _cellTimestamps[j].Key = Keys.Cell.ReadyToTake;
                            _items[j].Product.Ordered = 1;
                        }
                    }

                    // Each slot starts with its duration in seconds and the first cell key; slots
                    // without a process end with time 0.
                    _cellConditions[j].Timestamp = new DateTimeSpan(_cellDurations[j].Timestamp).ToSeconds;
                    _cellConditions[j].Key = Keys.Production.Cells[0];

                    if (_processesManager.TryGetProcess(j, out _) == false)
                    {
                        _cellConditions[j].Timestamp = 0;
                        continue;
                    }

                    // With length 0 the first slot with a process gets the fourth cell key and the
                    // pass stops; otherwise slot length gets the third key and other running slots
                    // the fourth with Ordered 0.
                    if (length == 0 )
                    {
                        _items[j].Product.Ordered = 0;
                        _cellConditions[j].Timestamp = default;
                        _cellConditions[j].Key = Keys.Production.Cells[3];
                        length++;
                        break;
                    }

                    if (length == j)
                    {
                        _cellConditions[j].Key = Keys.Production.Cells[2];
                    }
                    else
                    {
                        _items[j].Product.Ordered = 0;
                        _cellConditions[j].Timestamp = 0;
                        _cellConditions[j].Key = Keys.Production.Cells[3];
                    }
                }

                // Slot 0 is keyed "Count" with the seconds of slot length's time, or of now when
                // it has none, less that slot's duration when an item is ready.
                if (length > -1)
                {
                    _cellTimestamps[0].Key = "Count";
                    _cellTimestamps[0].Timestamp = new DateTimeSpan((_cellTimestamps[length].Timestamp == 0
                        ? _timeProvider.CurrentDateTime
                        : new DateTime(_cellTimestamps[length].Timestamp)).Ticks
                    - (_processesManager.IsReadyToTake ? (new DateTimeSpan(_cellDurations[length].Timestamp)).Ticks : 0)).ToSeconds;
                }
                
                // The idle rebuild below is skipped.
                return;
            }
            
            // Idle path: every side slot is cleared before the recipe chain is rebuilt.
            for (var i = 1; i < _items.Length; i++)
            {
                _items[i] = Product.None;
                _cellConditions[i].Key = Keys.Production.Cells[3];
                _cellConditions[i].Timestamp = 0;
                _cellTimestamps[i].Key = Keys.Production.Cells[4];
                _cellTimestamps[i].Timestamp = 0;
            }

            var previous = _items[0];
            // A chosen recipe moves on to its Follow recipe; without one, GetRecipe's result is
            // used as is.
            var model = _recipe == null ? GetRecipe() : GetRecipe().Follow;
            var newProduct = previous.Product.Unique != null;
            var length1 = newProduct ? previous.Product.Ordered : 0;
            // hasMax needs a model and a running, ready or paused manager. With model.Count 5,
            // slot 0's Ordered 4 means full and 3 means single, which adds one to process.
            var hasMax = model != null && (condition || _processesManager.IsPaused);
            var max = hasMax ? model.Count : int.MaxValue;
            var isFull = hasMax && length1 == max - 1;
            var isSingle = hasMax && length1 == max - 2;
            var fullRecipe = hasMax && _recipe != null;
            // process counts the running, ready and single flags, 0 to 3, and is then used as a
            // slot index.
            var process = (_processesManager.IsInProgress ? 1 : 0)
                + (_processesManager.IsReadyToTake ? 1 : 0)
                + (isSingle ? 1 : 0);

            if (isFull)
            {
                _items[0].Product.Name[0] = Keys.Products.Stockpile;
            }
            else
            {
                // An empty slot 0, or any slot 0 once a recipe is chosen, is loaded from the model
                // with duration model.Time × count and the waiting-list key.
                if (hasMax && (_items[0].Product.Unique == null || fullRecipe))
                {
                    _items[0] = model.Item.Clone();
                    _cellDurations[0] = new LongEntry(model.GetKey(), model.Time * _items[0].Product.Count);
                    _cellTimestamps[0].Key = Keys.Cell.WaitingList;
                    _items[0].Product.Ordered = 0;
                    process = 0;
                }

                if (_processesManager.IsReadyToTake)
                {
                    // Only an item made at this station replaces slot 0; the Collect key is set
                    // either way.
                    if (_processesManager.TryGetItem(0, out var item)
                        && item.StationName == _instance.Uid)
                    {
                        _items[0] = item.Product;
                        _cellDurations[0].Key = _items[0].Product.Name[0] ?? Keys.Productive.Unkown;
                        _cellDurations[0].Timestamp = Math.Max(_processesManager.GetSum().Ticks, 0);
                    }

                    _cellTimestamps[0].Key = Keys.Cell.Collect;
                    _items[process].Product.Ordered = 0;
                    process = 0;
                }
                else if (_processesManager.IsInProgress && hasMax == false)
                {
                    _cellTimestamps[0].Key = Keys.Cell.Progress;
                    _items[process].Product.Ordered = 0;
                    process = 0;
                }
                else
                {
                    _cellTimestamps[0].Key = Keys.Cell.WaitingList;
                }
                
                // The count is the inventory amount of the recipe clamped to length1..length1 +
                // stack size - 1: with length1 2, stack size 10 and 20 in the inventory, it is 11.
                _items[process].Product.Count = Mathf.Clamp(_selection.Storage(StorageUser.Type.Inventory).FindItem(_recipe),
                    length1, length1 + _items[process].Product.StackSize - 1);
            }

            // With nothing produced, nothing running and no model, the recipe and slot 0 are
            // cleared and no chain is built.
            if (newProduct == false && _processesManager.IsInProgress == false && hasMax == false)
            {
                _recipe = null;
                _items[0].Product = Product.None;
                _items[process].Product.Ordered = 0;
                _cellDurations[0] = new LongEntry(null, 0);
                
                return;
            }

            // The slot that slot 0 pointed to loses its link before a new chain is made.
            if (_items[0].Product.Ordered > 0)
            {
                _items[_items[0].Product.Ordered].Product.Ordered = 0;
            }

            // The chain starts at slot process, or 1 when process is 0, and links following slots
            // until their number reaches the start slot's Count: start 1 with Count 3 links slots
            // 2 and 3.
            var index = process == 0 ? 1 : process;
            var count = 1;
            var currentTimestamp = 0L;

            _items[index].Product.Ordered = index;

            for (var i = index + 1; i < _items.Length; i++, count++)
            {
                if (_items[index].Product.Count <= count)
                {
                    break;
                }

                // A slot already running the same product, or any running slot when there are
                // exactly three slots, keeps the manager's item.
                if (_processesManager.TryGetProcess(i, out var process1)
                    && (process1.Product.Unique == previous.Product.Unique || _items.Length - 1 == 2))
                {
                    _items[i] = _processesManager.GetItem(i);
                    _items[i].Product.Ordered = 0;
                    continue;
                }

                _items[i].Product.Ordered = index;
                
                _cellConditions[i].Key = Keys.Production.Cells[3];
                
                var key = string.Empty;

                // Each link writes a key onto the previously linked slot, starting with slot 0,
                // and clears its timestamp: the previous slot number when that slot is linked or
                // this slot's product is enabled, otherwise an empty string.
                if (_items[i - 1].Product.Ordered > 0
                    || _items[i].Product.IsEnabled)
                {
                    key += (i - 1).ToString();
                }

                _cellTimestamps[currentTimestamp].Key = key;
                _cellTimestamps[currentTimestamp].Timestamp = 0;
                currentTimestamp = i;
            }

            // The last linked slot's timestamp is cleared too.
            _cellTimestamps[currentTimestamp].Timestamp = 0;
        }
    }
}
