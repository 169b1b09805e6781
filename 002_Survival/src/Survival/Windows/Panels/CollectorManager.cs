/*
 * Runs the collector station panel. On Listen it binds the view's buttons and cells, takes the
 * first station tagged as the bounty collector and subscribes Refresh to its output, so the view
 * cells mirror the output cells' items. Each Step adds elapsed game time, scaled by the collection
 * speed, to _seconds. It then picks panel and cell backgrounds from how full the output is, and
 * pauses while the station reports its output cells full. OnCollect is a tap counter that walks
 * the view through rotating, double, chest and loot stages and then detaches. Rewarded videos gate
 * taking coins, opening a new output cell and putting consumables in from the backpack. Listen
 * must run before Step or any click handler, because they all read _instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Analytics;
using Acme.Gui.Interfaces;
using Acme.Localization.Controllers;
using Advertising;
using Advertising.Enums;
using Containers;
using Containers.Controllers;
using Containers.Models;
using DefaultNamespace;
using DG.Tweening;
using Statistics.Models;
using Survival.Controllers;
using Survival.Models;
using Survival.Signals;
using Survival.Views.Panels;
using Survival.Widgets;
using Spreadsheets;
using Statistics;
using Spreadsheets.Stepables;
using Things.Models;

namespace Survival.Windows.Panels
{
    public class CollectorManager : IBackpack, IPanel, IStepable
    {
        private readonly UICollectorPanel _view;
        private readonly SelectionManager _selection;
        private readonly AdvertiseShow _advertise;
        private readonly StationManager _stations;
        private readonly LocalizationManager _localization;
        private readonly AnalyticsManager _analytics;
        private readonly StackContainer _container;
        private readonly UIDragItem _dragItem;

        /// <summary>
        /// Number of OnCollect taps that got past its early return; the count picks which stage the
        /// view shows.
        /// </summary>
        private int _clicked;
        private StationInstance _instance;
        /// <summary>
        /// Collection progress: elapsed seconds times CollectionSpeed, truncated to a whole number
        /// on each Step. OnCollect and OnCompleteDouble subtract it from the output's TotalCreated
        /// to get the coin count to take.
        /// </summary>
        private long _seconds;
        /// <summary>
        /// Time.time at the last Step or Listen, so each Step adds only the interval since then.
        /// </summary>
        private float _lastTime;
        /// <summary>
        /// Set only when opening a new cell fails. While it equals OutputCellsFull, storage cell
        /// clicks are ignored.
        /// </summary>
        private StationInstance.StoragesStateEnum _outputStorageState;

        public string Uid
        {
            get { return "CollectorManager"; }
        }

        public void Attach(UnityEngine.Transform parent)
        {
            _view.Show();
        }

        public void Detach()
        {
            _view.Hide();
        }

        public void Listen()
        {
            _view.OnCollect.Add(OnCollect);
            _view.OnDouble.Add(OnVideo);

            for (var i = 0; i < _view.Cells.Length; i++)
            {
                _view.SetCellOnClick(i, OnClick);
            }

            // _instance must be set here, before Refresh and the ShowCell calls below read it.
            _instance = _stations.FirstByTag(StationTagEnum.BountyCollectorStation);
            _instance.Output.Listen(Refresh);
            // Re-evaluates the unlock cell whenever blueprint availability changes. The cell shows
            // only if a new cell is available and no output cell is over the weight limit.
            _instance.Blueprint.OnAvailableChange.Add(() => { _view.ShowCell(1, _instance.Blueprint.IsAvailable && IsFullInEachCells()); });

            _view.ShowCell(1, false);
            // Resetting the clock keeps the first Step from counting the time spent unlistened.
            _lastTime = UnityEngine.Time.time;
            IsPaused = false;
            Refresh();

            _selection.Put += PutFilter;
            _dragItem.OnClickSignal.Add(OnClick);
        }

        public void Unlisten()
        {
            _view.OnCollect.Remove(OnCollect);
            _view.OnDouble.Remove(OnVideo);
            _instance.Output.Unlisten(Refresh);
            _dragItem.OnClickSignal.Remove(OnClick);
            _selection.Put -= PutFilter;
            // Setting IsPaused tells the stepper to stop calling Step.
            IsPaused = true;
        }

        /// <summary>
        /// Allows every put except a consumable coming from the backpack, which passes only when a
        /// rewarded video is ready. A null item gives a null Kind, which is not Consumable, so it
        /// passes.
        /// </summary>
        private bool PutFilter(SelectionManager.PutFilterData data)
        {
            if (data.Way != SelectionManager.PutWayEnum.FromBackpack) return true;
            if (data.Item?.Kind != Things.Enums.ThingClass.Consumable) return true;
            return _advertise.IsVideoReady();
        }

        /// <summary>
        /// Clicks on storages other than the collector keep their default handling. A click on a
        /// collector cell is re-sent as a FromStorage put request through the selection's Put
        /// filter, and returning false blocks the default click.
        /// </summary>
        private bool FilterClick(Cell cell, int index, CellContainer storage)
        {
            if (storage.Type != ContainersTypesEnum.Collector)
                return true;
            _selection.Put?.Invoke(new SelectionManager.PutFilterData(SelectionManager.PutWayEnum.FromStorage, cell.Item, storage.Type));
            return false;
        }

        private void OnOpenCell(int index)
        {
            // Opening a cell costs a rewarded video; the unlock itself happens in the completion
            // callback.
            _advertise.ShowVideo(nameof(OnOpenCell), OnCompletOpenCell);
        }

        private void OnCompletOpenCell(Result advertiseResult)
        {
            var hasCell = _instance.Blueprint.IsAvailable;
            // Throws when the blueprint is no longer available by the time the video ends.
            if (hasCell == false)
                throw new Exception($"Нет доступного слота для открытия: {hasCell}");

            var result = _instance.Blueprint.TryToOpenNewOutputCell();
            if (result)
            {
                // The analytics source differs depending on whether the video was canceled or
                // watched.
                _analytics.Event(new AnalyticsEvent("station_cell_property_unlock")
                    .AddParamValue("source", advertiseResult == Result.Canceled
                        ? Watch.BySection(KeyBuilder.Section.Collector)
                        : Watch.FullyBySection(KeyBuilder.Section.Collector))
                    .AddParamValue("station_tag", (int)_instance.Tag));

                Refresh();
                _view.ShowCell(1, _instance.Blueprint.IsAvailable && IsFullInEachCells());
            }
            else
            {
                // Stores the station state so that, if the output is full, later storage cell
                // clicks are dropped.
                _outputStorageState = _instance.StoragesState;
            }
        }

        private void OnClick(int index, IStorage storage)
        {
            if(_outputStorageState != StationInstance.StoragesStateEnum.OutputCellsFull)
                OnClick(index);
        }

        private void OnCollect()
        {
            // Nothing to collect: no progress has accumulated and the station is empty.
            if (_seconds <= 0 && _instance.IsEmpty) return;
            _clicked++;
            for (var i = 0; i < _view.Cells.Length; i++)
            {
                var cell = _view.Cells[i].GetComponent<DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs.UISimpleCell>();
                cell.CleanItem();
            }

            // Taps 1 and 2 show the rotation, tap 3 changes nothing, 4 shows the double offer, 5
            // the chest, 6 the loot, and any later tap detaches the panel.
            if (_clicked < 3)
            {
                _view.ShowRotating();
            }
            else if (_clicked == 4)
            {
                _view.ShowDouble();
                _view.ShowTapText();
            }
            else if (_clicked == 5)
            {
                _view.ShowChest();
            }
            else if (_clicked == 6)
            {
                _view.AdvertiseFilled();
                _view.ShowLoot();
                // Example: with TotalCreated 50 and _seconds 30, the count passed for coin items
                // is 20.
                _instance.Output.Take<Consumable>(item => item.Metagroup == ItemMetagroupsEnum.Coin, _instance.Output.TotalCreated - _seconds);
                _instance.Output.Take();
            }
            else if (_clicked > 6)
            {
                Detach();
            }
        }

        private void OnClick(int index)
        {
            _advertise.ShowVideo(nameof(OnClick), OnCompleteDouble);
        }

        /// <summary>
        /// Clears every view cell and refills it from the output cell at the same index. View cells
        /// beyond the output's cell count stay empty.
        /// </summary>
        private void Refresh()
        {
            for (var i = 0; i < _view.Cells.Length; i++)
            {
                var cell = _view.Cells[i].GetComponent<DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs.UISimpleCell>();
                cell.CleanItem();
                if (_instance.Output.TryToGetCell(out var second))
                    second.CellContainer.AddCellOnClickAction(FilterClick);

                if (i >= _instance.Output.Cells.Length)
                    continue;

                var cellContainer = _instance.Output.TryGetCell(i);
                if (cellContainer == null) continue;

                // Every item of the output cell goes into slot 0 of the matching view cell.
                foreach (var item in cellContainer.Items)
                    cell.PutItem(0, item, true);
            }

            _view.ShowCell(1, _instance.Blueprint.IsAvailable && IsFullInEachCells());
        }

        private void OnVideo()
        {
            // With nothing to collect, the double button just advances the tap sequence and plays
            // no video.
            if (_seconds <= 0 && _instance.IsEmpty)
            {
                OnCollect();
                return;
            }

            _advertise.ShowVideo(nameof(OnVideo), OnCompleteDouble);
        }

        private void OnCompleteDouble(Result advertiseResult)
        {
            // Coins are taken only after a successful video. The plain Take and OnCollect run for
            // any result, so a canceled video still advances the sequence.
            if (advertiseResult == Result.Success)
                _instance.Output.Take<Consumable>(item => item.Metagroup == ItemMetagroupsEnum.Coin, _instance.Output.TotalCreated - _seconds);
            _instance.Output.Take();
            OnCollect();
        }

        /// <summary>
        /// Starts paused, so nothing steps until Listen.
        /// </summary>
        public bool IsPaused { get; private set; } = true;

        public void Step()
        {
            // Example: 0.5 s at speed 3 adds (long)1.5 = 1. At speed 1 the same interval adds 0,
            // and because _lastTime still moves on, fractions below one are not carried over.
            _seconds += (long)((UnityEngine.Time.time - _lastTime) * _stations.CollectorStation.Data.CollectionSpeed.Value);
            _lastTime = UnityEngine.Time.time;

            var outputFirst = _instance.Output.TryToGetCell(out _);
            var cells0 = _instance.Output.Cells;

            // Three looks: empty when no cell holds items and no output cell is free; half full
            // when every cell from index 1 on is empty, even if cell 0 holds items; otherwise
            // closed, with cells 0 to 3 reset.
            if (IsEmpty() && !outputFirst)
            {
                _view.EmpyBg();
            }
            else if (IsEmptyBesidesBlocked())
            {
                _view.HalfFullBG();
                // Cells from index cells0.Length up to 4 get background 1; with three or more
                // output cells only cell 4 does.
                if (cells0.Length == 0)
                {
                    _view.CellBg(1, 1);
                    _view.CellBg(2, 1);
                    _view.CellBg(3, 1);
                    _view.CellBg(4, 1);
                }
                else if (cells0.Length == 1)
                {
                    _view.CellBg(2, 1);
                    _view.CellBg(3, 1);
                    _view.CellBg(4, 1);
                }
                else if (cells0.Length == 2)
                {
                    _view.CellBg(3, 1);
                    _view.CellBg(4, 1);
                }
                else
                {
                    _view.CellBg(4, 1);
                }
            }
            else
            {
                _view.CellBg(0, 0);
                _view.CellBg(1, 0);
                _view.CellBg(2, 0);
                _view.CellBg(3, 0);
                _view.CloseBg();
            }

            // With no free output cell, view state 1 is used if no cell is over the limit, and
            // state 0 otherwise. In the first case CloseBg runs and EmpyBg is applied last.
            if (!_instance.Output.TryToGetCell(out _))
            {
                if (IsFullInEachCells())
                {
                    _view.CloseBg();
                    _view.CellBg(0, 0);
                    _view.CellBg(1, 0);
                    _view.CellBg(2, 0);
                    _view.CellBg(3, 0);
                    _view.CellBg(4, 1);
                    _view.Show(1);
                    _view.EmpyBg();
                }
                else
                {
                    _view.Show(0);
                }
            }

            if (_view.Cells.Length != 0)
            {
                // Pauses stepping while the station reports its output cells as full.
                IsPaused = _instance.StoragesState == StationInstance.StoragesStateEnum.OutputCellsFull;
            }

            _view.ShowCell(1, _instance.Blueprint.IsAvailable && IsFullInEachCells());

            // Ticket sign effects are shown only while a rewarded video is ready.
            if (_advertise.IsVideoReady() == false)
                return;

            foreach (var item in _instance.Output.Items)
            {
                if (item is Consumable == false)
                    continue;

                if (item.Metagroup == ItemMetagroupsEnum.Ticket)
                    item.ShowSignFX(true);
            }
        }

        /// <summary>
        /// True when no output cell holds items, including when there are no cells at all.
        /// </summary>
        private bool IsEmpty()
        {
            for (var i = 0; i < _instance.Output.Cells.Length; i++)
            {
                var cell = _instance.Output.Cells[i];
                if (cell.Items.Count <= 0) continue;
                return false;
            }

            return true;
        }

        private bool IsEmptyBesidesBlocked()
        {
            // Starts at 1, so items in cell 0 do not count.
            for (var i = 1; i < _instance.Output.Cells.Length; i++)
            {
                var cell = _instance.Output.Cells[i];
                if (cell.Items.Count <= 0) continue;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false as soon as any cell's Weight*(1+Quantity) sum exceeds 20, and true
        /// otherwise, including with no cells. Example: weight 5 and quantity 3 gives 20, which
        /// still counts; quantity 4 gives 25 and returns false.
        /// </summary>
        private bool IsFullInEachCells()
        {
            foreach (var cell in _instance.Output.Cells)
            {
                if (!(cell.Items.Sum(item => item.Weight * (1f + item.Quantity)) > 20)) continue;

                return false;
            }

            return true;
        }
    }
}
