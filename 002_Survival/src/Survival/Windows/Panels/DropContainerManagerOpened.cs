/*
 * Drives the panel for an opened drop container, whose items can be dragged, all taken, or doubled
 * after a fully watched advert. Listen calls Attach, whose Refresh reads the current container
 * from DropContainerManager once per opening, binds its ItemsToDrop to the view and picks the box
 * or common button layout. Unlisten clears that guard so the next Listen refreshes again. Drags
 * from the bag pass the SelectionManager put filter before UIDragItem starts. Taking all hands
 * whatever TakeAll returns to NoSpace, which drops or throws each item near the container, then
 * closes with OnBack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization;
using Acme.Localization.Controllers;
using AdvancedShop.Offers.Things.TryRemove;
using Advertising.Enums;
using Containers;
using Containers.Controllers;
using DefaultNamespace;
using DefaultNamespace.Noise;
using DefaultNamespace.Survival.GameOver.DropFromPlayer;
using DropContainers;
using DropContainers.Models;
using Installers;
using Statistics.Signals;
using Survival.Controllers;
using Survival.Signals;
using Survival.Views.UIPanels;
using Survival.Widgets;
using Things;
using Things.Enums;
using Things.Models;
using UnityEngine;
using UnityEngine.EventSystems;
using Item = Things.Models.Item;

namespace Survival.Windows.Panels
{
    public class DropContainerManagerOpened : IBackpack, IPanel
    {
        #region Fields

        private readonly UIDropContainerPanel _view;
        private readonly DropContainerManager _containerManager;
        private readonly RemoveDropContainer _removeDropContainer;
        private readonly LocalizationManager _localization;
        private readonly StatisticsInc _statisticsInc;
        private readonly ScreenStateChange _stateChange;
        private readonly AdvertiseShow _advertise;
        private readonly AddItemGroup _addItemGroup;
        private readonly UIDragItem _dragItem;
        private readonly SelectionManager _selection;
        private readonly Items _items;
        private readonly OnBack _onBack;
        private readonly DropFromPlayerManager _dropFromPlayerManager;
        private readonly NoiseHappened _noiseHappened;
        private readonly PlaceChecker _placeChecker;

        private Container _current;
        private GameObject _currentGameObject;
        /// <summary>
        /// Guards Refresh so the view is set up once per opening; Unlisten resets it to false.
        /// </summary>
        private bool _isWindowOpened;

        #endregion

        #region Implementation

        public string Uid => GetType().Name;

        #endregion

        #region IPanel

        public void Attach (Transform parent)
        {
            Refresh();
        }

        /// <summary>
        /// Returns early and leaves the guard false when there is no current container, no game
        /// object or no waiting storage. It also returns early when the waiting storage's exact
        /// type is not DropContainerStorage, since a subclass fails the GetType test. The next
        /// Attach then tries again.
        /// </summary>
        private void Refresh()
        {
            if (!_isWindowOpened && _containerManager != null) {
                _current = _containerManager[_containerManager.CurrentId];
                _currentGameObject = _containerManager.Get(_containerManager.CurrentId);
                if (_current == null
                    || _currentGameObject == null
                    || _current.CurrentStorageOnWaiting == null
                    || _current.CurrentStorageOnWaiting.GetType() != typeof(DropContainerStorage))
                    return;
                _view.Content = _current.ItemsToDrop;
                // NoSpace later uses LastContainer's position as the spot to drop or throw items
                // that did not fit.
                _noiseHappened.LastContainer = _currentGameObject.GetComponent<DropContainerComponent>();
                // Box types get the shadow shown and both take-all and double made
                // non-interactable, with double also hidden; other types get the reverse.
                if (SpecialContainers.IsBox(_current.TypeDropContainers)) {
                    SetBuildingsDrop();
                }
                else {
                    SetCommonDrop();
                }
                _isWindowOpened = true;
            }
        }

        public void Detach ()
        {
        }
        #endregion

        #region IWindow

        /// <summary>
        /// Attach(null) runs Refresh first, so _current and _view.Content are set for this opening
        /// before the filter is applied to Content.
        /// </summary>
        public void Listen ()
        {
            Attach(null);
            _view.TakeBtn.onClick.AddListener(OnTakeAll);
            _view.DoubleBtn.onClick.AddListener(OnDouble);
            _items.Storages[Constant.Inventory.Bag].OnClick.Register(OnInventoryClick);
            _items.Storages[Constant.Inventory.Bag].OnDragDrop.Register(OnInventoryDrag);
            _view.Content.SetFilter(Filter);
        }

        public void Unlisten ()
        {
            _view.TakeBtn.onClick.RemoveListener(OnTakeAll);
            _view.DoubleBtn.onClick.RemoveListener(OnDouble);
            _view.Content.OnClick.Unregister(OnInventoryClick);
            _items.Storages[Constant.Inventory.Bag].OnClick.Unregister(OnInventoryClick);
            _items.Storages[Constant.Inventory.Bag].OnDragDrop.Unregister(OnInventoryDrag);
            // Resetting the guard lets the next Listen rebind the view to whichever container is
            // current at that time.
            _isWindowOpened = false;
        }

        #endregion

        #region Private methods

        private void SetCommonDrop()
        {
            _view.BoxShadow.SetActive(false);
            _view.TakeBtn.interactable = true;
            _view.DoubleBtn.interactable = true;
            _view.DoubleBtn.gameObject.SetActive(true);
        }

        private void SetBuildingsDrop()
        {
            _view.BoxShadow.SetActive(true);
            _view.TakeBtn.interactable = false;
            _view.DoubleBtn.interactable = false;
            _view.DoubleBtn.gameObject.SetActive(false);
        }

        private void OnInventoryClick(int index, IStorage storage)
        {
        }

        private void OnInventoryDrag(int index, IStorage storage)
        {
            // Skips indices past the end of Cells and cells that the storage's own PutFilter
            // rejects; a null PutFilter lets every in-range cell through.
            if (storage.Cells.Length <= index || storage.PutFilter != null && !storage.PutFilter(storage[index], index, null))
                return;
            // A cell failing Filter may still be dragged if the selection accepts it at
            // its index.
            if (!Filter(storage[index], index, storage.Container))
            {
                bool canPut = PutFilter(new SelectionManager.PutFilterData(storage[index].Item, -1, index));
                if (!canPut)
                    return;
            }

             // The drag is given the source cell index, the bag storage and the current
             // container's storages as an array.
             _dragItem.Start(index, storage, _current.Storages.ToArray());
        }

        /// <summary>
        /// Has the same shape as the storage PutFilter delegate, so one check serves both the
        /// view's content filter and bag drags.
        /// </summary>
        private bool Filter(Containers.Models.Cell cell, int index, CellContainer container)
        {

            // Filter passes the cell index like PutFilter; a result equal to
            // Constant.Undefined means rejected.
            return _selection.PutFilter(new SelectionManager.PutFilterData(cell.Item, -1, index)) != Constant.Undefined;
        }

        /// <summary>
        /// Gives the same answer as Filter but first logs the item id and whether it equals
        /// Constant.Items.Clock. A null item skips the log and is still passed to the selection.
        /// </summary>
        private bool PutFilter(SelectionManager.PutFilterData data)
        {
            if(data.Item != null)
                DevLogger.Log($"PutFilter {data.Item.Id} is {data.Item.Id == Constant.Items.Clock}", GetType().Name);
            return _selection.PutFilter(data) != Constant.Undefined;
        }


        /// <summary>
        /// The statistic is counted from _current before TakeAll runs. NoSpace then places whatever
        /// TakeAll returns, and OnBack closes the panel.
        /// </summary>
        private void OnTakeAll()
        {
            _statisticsInc.Inc(Constant.Statistics.BackPackItemsAdded, _current.GetTotal());
            ItemsForAdd items = _containerManager.TakeAll();
            NoSpace(items);
            _onBack.Dispatch();
        }

        /// <summary>
        /// Each key in items.Pairs is used as a cell index into the storage waiting on the current
        /// container, and the item is read from that cell. The key also offsets the drop point
        /// equally on all three axes, so key 2 lands at the container position plus (2, 2, 2) and
        /// items spread apart.
        /// </summary>
        private void NoSpace(Survival.Controllers.ItemsForAdd items)
        {
            _view.NoSpaceContainer.gameObject.SetActive(true);
            foreach (KeyValuePair<int, Item> data in items.Pairs)
            {
                var containerId = _containerManager.CurrentId;
                // The waiting storage's Id is looked up in _items.Storages, and that storage's Uid
                // keys both the item lookup and DropFromPlayerManager.
                var storageId = _items.Storages[_containerManager[containerId].CurrentStorageOnWaiting.Id].Uid;
                Things.Models.Item item = _items.Storages[storageId][data.Key].Item;
                // If DropFromPlayerManager accepts the storage, the item is dropped using the
                // squared player-to-container distance: an offset of (3, 0, 4) gives 25, not 5.
                // Otherwise NoiseHappened throws the item as a mesh at the same point.
                if(_dropFromPlayerManager.Listen(storageId)){
                    float distance = (((MonoBehaviour)_noiseHappened.LastPlayer).transform.position - ((MonoBehaviour)_noiseHappened.LastContainer).transform.position).sqrMagnitude;
                    // Info is nulled before Listen so that a value left from an earlier check is
                    // never passed to SetInfo.
                    _placeChecker.Info = null;
                    if(_placeChecker.Listen(((MonoBehaviour)_noiseHappened.LastPlayer).transform.position))
                        _placeChecker.SetInfo(_placeChecker.Info);
                    _dropFromPlayerManager.Drop(((MonoBehaviour)_noiseHappened.LastContainer).transform.position + new Vector3(data.Key, data.Key, data.Key), distance, item);
                } else {
                    _noiseHappened.ThrowMesh(((MonoBehaviour)_noiseHappened.LastContainer).transform.position + new Vector3(data.Key, data.Key, data.Key), item);
                }
            }
        }
        
        /// <summary>
        /// An already-open container skips the advert; otherwise OnCompleteVideo receives the
        /// advert's result.
        /// </summary>
        private void OnDouble()
        {
            if (_current.IsAlreadyOpen)
                return;
            _advertise.Show(Constant.Advertise.PointPlacementDouble, OnCompleteVideo);
        }


        /// <summary>
        /// Only a fully watched advert sets IsMassively and then goes down the same take-all path.
        /// Any other result leaves the panel open and the flag untouched.
        /// </summary>
        private void OnCompleteVideo(Result result)
        {
            if (result == Result.FullWatched)
            {
                _containerManager.IsMassively = true;
                OnTakeAll();
            }
        }

        #endregion

        /// <summary>
        /// Breaks any drag in progress before dispatching OnBack, so no drag outlives the panel.
        /// </summary>
        private void CloseWindow()
        {
            _dragItem.Break();
            _onBack.Dispatch();
        }

        /// <summary>
        /// Removal targets the selection's current index and happens only for box container types.
        /// </summary>
        private void RemoveSpecialContainers()
        {
            if (SpecialContainers.IsBox(_current.TypeDropContainers))
            {
                _removeDropContainer.Execute(_selection.Index);
            }
        }

        private void OnApplicationQuit () {
        }
    }
}
