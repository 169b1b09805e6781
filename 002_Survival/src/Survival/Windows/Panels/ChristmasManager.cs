/*
 * Drives a Christmas tree panel that hands out gifts stored on one station. Listen finds the
 * station whose first station model is the same instance as _gifts, restores its collected ids and
 * wires tree clicks, selection pickups and ad results. It then raises a screen-state signal and
 * refreshes. A tree click either takes a toy from the container and closes, or writes the chosen
 * id into slot 6 of the station's state. Refresh recolors the title and the toy label from the
 * collected count and the container contents.
 */
namespace Survival.Windows.Panels
{
    using System;
    using System.Linq;
    using Acme.Analytics;
    using Acme.Gui.Signals;
    using Acme.Localization.Controllers;
    using Advertising.Enums;
    using Containers;
    using Containers.Controllers;
    using Containers.Models;
    using DefaultNamespace;
    using DG.Tweening;
    using Drag;
    using Drag.OpenCellWindow;
    using Models;
    using Save;
    using Signals;
    using Survival;
    using Survival.Controllers;
    using Survival.Map;
    using Survival.Views.Panels;
    using Things.Models;
    using UnityEngine;
    using Widgets;

    public class ChristmasManager : IBackpack, Acme.Gui.Interfaces.IPanel
    {
        private readonly UIChristmasPanel _view;
        private readonly SelectionManager _selection;
        private readonly AdvertiseShow _advertise;
        private readonly StationManager _stations;
        private readonly StackContainer _container;
        private readonly LocalizationManager _localization;
        private readonly UIDragItem _dragItem;
        private readonly AnalyticsManager _analytics;
        private readonly BackpackClose _backpackClose;
        private readonly ScreenStateChange _stateChange;
        private readonly Transitions _transitions;
        private readonly ChristmasGifts _gifts;
        private readonly SaveGameManager _save;

        private int _clicked;
        private StationInstance _instance;
        private ChristmasTreeView _tree;

        private bool _isButtonActive = false;

        public string Uid => UidFactory.Get<ChristmasManager>();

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
            // The match uses reference equality on the interface. Listen needs such a station,
            // since _instance is used right after.
            _instance = _stations.Stations
                .FirstOrDefault(x => (IStationModel)x.Models.FirstOrDefault(m => m is IStationModel) == _gifts);

            var savedIds = _instance.GetCollected();

            // Restores the ids only when some are saved, so an empty list leaves _gifts as it was.
            if (savedIds.Count > 0)
            {
                _gifts.Save(savedIds);
            }

            _tree = _view.treeView;

            _tree.Click += OnOpenCell;

            _selection.Get += OnCollect;
            _selection.Put = PutFilter;
            _advertise.OnClose += OnCompleteVideoCell;

            DefaultSignals.ScreenStateChange.Invoke(ScreenLabels.Christmas, isWonder: false);
            _backpackClose.Invoke(true);

            Refresh();
        }

        public void Unlisten()
        {
            _tree.Click -= OnOpenCell;

            _selection.Get -= OnCollect;
            _selection.Put = PutFilter;
            _advertise.OnClose -= OnCompleteVideoCell;
        }

        private void OnOpenCell(int index)
        {
            var data = FindTree()[index];
            // A toy is taken from the container. Any other kind is written into slot 6 of the
            // station state and added once to the gift storage.
            bool isToy = data.type == "toy";

            if (this._isButtonActive == false)
            {
                if (isToy)
                {
                    _container.Pull(data);
                    OnTakeGiftAndClose();
                }
                else
                {
                    // The changed state is passed back through SetState.
                    var saveData = _instance.GetState();
                    saveData.cells[6] = data.id;
                    _instance.SetState(saveData);
            
                    _selection.Clear();
                    // The canvas fades to transparent over 0.2 seconds before the close signal.
                    _view.canvas.DOFade(0f, 0.2f);
                    Store.StorageHolder.StorageToCollectGifts<Info>().AddObject(data, 1);
                    _backpackClose.Invoke(true);
                }
                Refresh();
               
            }

            else
            {
                // While the button is active, the click only records the id and refreshes; it does
                // not fade or close.
                var saveData = _instance.GetState();

                saveData.cells[6] = data.id;
                _instance.SetState(saveData);
                _selection.Clear();
                Refresh();
            }
        }

        private void OnCompleteVideoCell(Result advertiseResult)
        {
            // Failed, unsupported and cancelled ads end here. Any other result reopens the cell at
            // _clicked, the index stored by the last successful pickup.
            if (advertiseResult == Result.Falied || advertiseResult == Result.UnsupportedAd)
            {
                return;
            }
            
            if (advertiseResult == Result.Cancel)
            {
                return;
            }

            OnOpenCell(_clicked);
        }

        public ChristmasTreeView FindTree()
        {
            return _tree;
        }

        private bool PutFilter(SelectionManager.PutFilterData data)
        {
            return data.Storage != _container;
        }

        private bool FilterClick(Cell cell, int index, CellContainer storage)
        {
            // Allows a click on a missing cell, or on an empty cell other than the last clicked
            // one while nothing is held or the held item is in this storage.
            return cell == null || (cell.State == CellState.Empty &&
                          (_selection.GetHold() == null || storage.Has(_selection.GetHold())) &&
                          index != _clicked);
        }

        public void OnCollect()
        {
            _selection.Clear();

            _dragItem.From = _container;

            
            // A failed pickup returns early, so _clicked keeps its previous index.
            if (!_dragItem.Get(PickupPool.Pool))
                return;
            _clicked = _dragItem.Index;
            
            Refresh();
            
            RefreshToys();
        }


        private void OnTakeGiftAndClose()
        {
            // The put happens before reading the dragged item, whose first model's id is saved.
            // The item needs at least one model.
            _dragItem.Put();

            var saveData = _instance.GetState();
            saveData.cells[6] = _dragItem.Item.Models[0].id;
            _instance.SetState(saveData);

            _selection.Clear();
            _view.canvas.DOFade(0f, 0.2f);
            _backpackClose.Invoke(true);
        }

        private void Refresh()
        {
            GenerateGifts();
            // Set to true only when some container cell holds a model with id "pioner_medal" and
            // is also in the Empty state.
            _isButtonActive = _container.Cells.Any(c => c.Models.Any(d => d.id == "pioner_medal") && c.State == CellState.Empty);
            RefreshToys();
        }

        private void RefreshToys()
        {
            // True when every toy on the tree is found in some container cell. With no toys on the
            // tree, All returns true and the label turns green.
            var toyLeft = FindTree().Where(x => x.type == "toy").All(x => _container.Cells.Any(c => c.Models.Contains(x)));
            _view.getToys.color = toyLeft? Color.green: Color.black;
        }

        public void GenerateGifts()
        {
            // Green once at least one gift is collected. The text is the localized key chosen by
            // the collected count.
            _view.title.color = _instance.GetCollected().Count > 0 ? Color.green : Color.black;

            _view.text.text = _localization.Get(_gifts.GostType(_instance.GetCollected().Count));
        }

        private void OnClick(int index, IStorage storage)
        {
            InventoryHelper.HandleClick(index, storage, _selection);
        }

        private void OnDrag(int index, IStorage storage)
        {
            InventoryHelper.HandleDrag(index, storage, _dragItem);
        }

        public class Transitions
        {
            public readonly OnBack Back;
        }
    }
}
