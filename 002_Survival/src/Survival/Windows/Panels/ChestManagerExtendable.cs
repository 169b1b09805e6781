/*
 * A backpack panel whose storage grows by whole rows of cells, with rows that are not yet bought
 * held as blocked cells. Listen wires selection and view events, rebuilds the storage up to the
 * size for the current purchase step, then refreshes; Unlisten removes the same handlers. A video
 * purchase raises a notification signal with the step's price and a callback. When that callback
 * runs, Next advances the step counter _nextVideo and UnBlockedTo swaps blocked cells for usable
 * ones. The fields _storage, _nextVideo and _nextSize are shared between these paths.
 */
namespace Survival.Windows.Panels
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Acme.Gui.Interfaces.Extensions;
    using Acme.Gui.Signals;
    using Advertising.Signals;
    using Containers;
    using Containers.Controllers;
    using Containers.Enums;
    using Containers.Models;
    using Drag;
    using Drag.OpenCellWindow;
    using Dublons.Signals;
    using Graph.Helpers;
    using Graph.Signals;
    using Main;
    using Models;
    using Regions;
    using Regions.Enums;
    using Regions.Models;
    using Save;
    using Station;
    using Survival;
    using Survival.Controllers;
    using Survival.Models;
    using Survival.Signals;
    using Survival.Views.UIPanels;
    using UnityEngine;
    using VisualEffects.Controllers.Emitter;
    using VisualEffects.Controllers.Vfx;
    using VisualEffects.Enums;
    using Widgets;

    public class ChestManagerExtendable : IBackpack, Acme.Gui.Interfaces.IPanel
    {
        private readonly UIChestPanelExtendable _view;
        private readonly SelectionManager _selection;
        private readonly DragInventoryManagerExtendable _inventoryManager;
        private readonly InventoryTabSwitcher.AddInventoryOffer _addInventoryOffer;
        private readonly UIDragItem _dragItem;
        private readonly StationManager _stationManager;
        private readonly ExtendableBackpackSettings _settings;
        private readonly Transitions _transitions;
        private readonly DublonSignals _dublonSignals;
        private readonly ContainersFactory _containersFactory;

        private IStorage _storage;
        private int _nextSize;
        private int _nextCost;
        private int _nextVideo;

        private string _chestName;

        public string Uid
        {
            get { return UidFactory.Get<ChestManagerExtendable>(); }
        }

        public void Attach(Transform parent)
        {
            _view.Show();
        }

        public void Detach()
        {
            _view.Hide();
        }

        public void Listen()
        {
            _selection.Get += OnGet;
            _selection.Put = PutFilter;
            _selection.Put += OnPut;
            _view.Click += OnInventoryClick;
            _view.Drag += OnInventoryDrag;
            _view.Buy += OnBuy;
            _view.Back += _transitions.Back.Invoke;
            _view.Video += OnBuyVideo;

            // Calls WriteState four times, passing whether each step 0 to 3 is at or below
            // _nextVideo; with _nextVideo 1 it writes true, true, false, false.
            Enumerable.Range(0, 4).Each(i => _view.WriteState(i <= _nextVideo));

            // Rebuilding the cells comes before the refreshes so they see the final cell set.
            AddEmptyCellsToStorageIfNeed();
            RefreshNext();
            Refresh();
        }

        /// <summary>
        /// Pulls every cell that is not blocked, then appends rows of blocked cells up to the size
        /// listed for the current step.
        /// </summary>
        private void AddEmptyCellsToStorageIfNeed()
        {
            _storage.Cells.Each(c =>
            {
                if (c.State != CellState.Blocked)
                    _storage.Pull(c);
            });
            int area = _storage.Width * _storage.Height;

            // Only whole rows are added because of integer division: width 4, height 3, size 20
            // gives (20 - 12) / 4 = 2 rows of 8 cells, while size 18 gives 1 row. A size at or
            // below the current area adds nothing.
            for (int i = 0; i < (_settings.Sizes[_nextVideo] - area) / _storage.Width; i++)
            {
                for (int j = 0; j < _storage.Width; j++)
                {
                    Cell blockedCell = GameObject.Instantiate(_containersFactory.ItemStorageBlockedCellPrefab,
                        _view.itemsRoot);
                    // Both the index and the insert position come from the current cell count.
                    blockedCell.Index = _storage.Cells.Count;
                    _storage.Add(blockedCell, _storage.Cells.Count);
                }
            }
        }

        public void Unlisten()
        {
            _selection.Get -= OnGet;
            _selection.Put -= PutFilter;
            _selection.Put -= OnPut;
            _view.Click -= OnInventoryClick;
            _view.Drag -= OnInventoryDrag;
            _view.Buy -= OnBuy;
            _view.Back -= _transitions.Back.Invoke;
            _view.Video -= OnBuyVideo;
        }

        private void OnGet()
        {
            // The source must be set before Get so the drag item knows which storage it is taking
            // from.
            _dragItem.From = _storage;

            // The view is redrawn only when the pickup succeeds.
            if (_dragItem.Get(PickupPool.Pool)) 
                _view.Refresh();
        }

        private void OnPut()
        {
            if (_dragItem.Put()) 
                _view.Refresh();
        }

        private bool TransferBetweenStorages(IStorage from, IStorage to)
        {
            // Sets the drag source to the giving storage once per element of that storage.
            from.Each(cell => _dragItem.From = from);

            // Yields, in index order, each cell whose state is neither Empty nor Locked; these are
            // the cells offered for moving.
            IEnumerator<Cell> FillEnumerator(IStorage storage)
            {
                for (int i = 0; i < storage.Cells.Count; ++i)
                {
                    if (storage.Cells[i].IsSwitchedToAd())
                        Debug.Log("trying");

                    if (!storage.Cells[i].State.IsIn(CellState.Empty, CellState.Locked))
                        yield return storage.Cells[i];
                }
            }

            // The predicate accepts every cell, so only the enumerator limits what moves. The
            // result reports whether everything was placed.
            bool allIsPut = from.FillOther<IStorage, Containers.Models.Cell>(to, FillEnumerator, cell => true);

            return allIsPut;
        }

        private void OnInventoryClick(int index, IStorage storage)
        {
            InventoryHelper.HandleClick(index, storage, _selection);
        }

        private void OnInventoryDrag(int index, IStorage storage)
        {
            InventoryHelper.HandleDrag(index, storage, _dragItem);
        }

        private void OnBuy()
        {
            OnEnoughDublons(Next);
        }

        private void OnBuyVideo()
        {
            // Declaring the callback before assigning it lets the lambda be built as a separate
            // step.
            System.Action callback = null;

            callback = () =>
            {
                // Next runs first, so the offer and selection printing see the advanced step. The
                // callback runs only if a handler of the signal calls it.
                Next();

                this._addInventoryOffer.Execute();
                this._selection.Print();
            };

            // The price is taken for the step before the purchase advances it.
            long price = _settings.Cost(_nextVideo);

            _view.videoBackpackAnim.Trigger("j_hand");
            
            DefaultSignals.ToNotifyVideoOrDublonsBackpackClicked.Invoke(price, callback); 
        }

        private void OnEnoughDublons(Action onNext)
        {
        }

        private void Next()
        {
            // The step counter is advanced before the cells are unblocked and before RefreshNext.
            _nextVideo += 1;

            this._view.WriteState(_nextVideo >= 1);
            
            UnBlockedTo(_nextSize);
            RefreshNext();
        }

        /// <summary>
        /// Works per full row, like the initial fill. For each slot it looks up a blocked cell at
        /// the index that follows the unblocked cells.
        /// </summary>
        private void UnBlockedTo(int nextSize)
        {
            // This snapshot is taken before the loop, so later lookups see the cells as they were
            // before any Replace or Add here; cells added inside the loop are never found by
            // index.
            var allCells = _storage.Cells.ToList();
            // Example: size 20 with width 4 and height 3 gives 8 cells to add, which is 2 rows of
            // 4 slots.
            int countToAdd = nextSize - _storage.Width * _storage.Height;

            for (int i = 0;
                i < countToAdd / _storage.Width;
                i++)
            {
                for (int j = 0;
                    j < _storage.Width;
                    j++)
                {
                    // Recomputed for each slot: 12 non-blocked cells give index 12, the slot just
                    // past them if they occupy indices 0 to 11.
                    var currentIndex = GetUnblocked(_storage);
                    var blockedCell = allCells.FirstOrDefault(x => x.Index == currentIndex);
                    
                    // A blocked cell at that index is replaced by a new usable cell with the same
                    // index. A pool created from the default item is handed to both the new cell
                    // and the blocked one before Replace swaps them.
                    if (blockedCell != null && blockedCell.State == CellState.Blocked)
                    {
                        var newCell = GameObject.Instantiate(_containersFactory.CellPrefab, _view.itemsRoot);
                        newCell.Index = blockedCell.Index;
                        var pool = LeanGameObjectPool.Create(default(Item));
                        newCell.Get(pool);
                        blockedCell.Push(pool);
                            
                        _storage.Replace(blockedCell, newCell);
                            
                        newCell.Show();
                    }
                    else
                    {
                        // When no blocked cell sits at that index, a new blocked cell is added
                        // there instead, and any non-blocked cell found at that index is hidden.
                        Cell blockedCellNew = GameObject.Instantiate(_containersFactory.ItemStorageBlockedCellPrefab,
                            _view.itemsRoot);
                        blockedCellNew.Index = currentIndex;
                        if (blockedCell != null)
                            blockedCell.Hide();
                        _storage.Add(blockedCellNew, currentIndex);
                    }
                }
            }
        }

        private void NextWithRefresh()
        {
            Next();
            Refresh();
        }

        private void RefreshNext()
        {
        }

        private int GetUnblocked(IStorage storage)
        {
            // Counts cells in every state except Blocked, so Empty and Locked cells both count.
            return storage.Cells.Where(x => x.State != CellState.Blocked).Count();
        }

        private void Refresh()
        {
        }

        private bool IsStorageEmpty(IStorage storage)
        {
            // A negative amount also counts as empty.
            return storage.CurrentAmount <= 0;
        }

        private bool PutFilter(SelectionManager.PutFilterData data)
        {
            // Accepts a put only when it comes from a storage other than this panel's own.
            return data.from != _storage;
        }

        public class Transitions
        {
            public readonly OpenSignal<YesNoPopupManager, YesNoPopupManager.Data> YesNoPopup;
            public readonly OpenSignal<VideoOrDublonsExtendedManager, VideoOrDublonsExtendedValue> VideoOrDublons;
            /// <summary>
            /// Wired to the view's Back event in Listen.
            /// </summary>
            public readonly OnBack Back;
        }
    }
}
