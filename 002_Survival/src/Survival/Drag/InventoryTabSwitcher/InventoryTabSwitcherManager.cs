/*
 * Drives the inventory tab strip. It wires view clicks and drag drops, shows count badges, moves
 * the current backpack into an extra inventory when it is dropped on a tab, and runs the
 * third-inventory purchase. AttachView must come first, since most methods use _view. BuyInventory
 * extends AddInventory's uid list, which stops the offer in AddInventoryOffer.
 */
using System.Collections.Generic;
using System.Linq;
using Acme.AbTest;
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Containers;
using Containers.Controllers;
using Containers.Models;
using DefaultNamespace;
using DefaultNamespace.ModernShop;
using Dublons.Signals;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;
using UnityEngine;

namespace Survival.Drag.InventoryTabSwitcher
{
    public partial class InventoryTabSwitcherManager
    {
        private readonly InventoryTabChange _inventoryTabChange;
        private readonly AddInventory _addInventory;
        private readonly PlayerBackpacksManager _backpacksManager;
        private readonly WindowsController _windows;
        private readonly ExtraSettings _extraSettings;
        private readonly OnBack _onBack;
        private readonly DublonSignals _dublonSignals;
        private readonly AbTestManager _abTestManager;
        private readonly SelectionManager _selection;
        private InventoryTabSwitcherView _view;

        /// <summary>
        /// Last chosen tab. Click indices arrive from the view 1-based, and drag indices arrive
        /// 0-based.
        /// </summary>
        private int _currentOpenTab = 0;
        /// <summary>
        /// Holds indices whose badge was already shown with a count above 1; later refreshes skip
        /// them.
        /// </summary>
        private List<int> _redMarkShowed = new List<int>();

        public void AttachView(InventoryTabSwitcherView view)
        {
            _view = view;

            Refresh();
        }

        private void Refresh()
        {
            RedMarksShow();
            Listen();
        }

        private void RedMarksShow()
        {
            // Example: with three added uids and nothing recorded, the list is [0, 1, 2]. Tabs 0
            // and 1 hide their badge, while tab 2 shows "2" and is recorded.
            var count = CountItems();

            for (var i = 0; i < count.Count; i++)
            {
                if (!_redMarkShowed.Exists(n => n == i))
                {
                    _view.SetNotShowQuantity(i, count[i]);
                    if (count[i] > 1) _redMarkShowed.Add(i);
                }
            }
        }

        private List<int> CountItems()
        {
            var addedItems = new List<int>();
            for (var i = 0; i < _addInventory.AddInventoryUids.Count; i++)
            {
                if (!_redMarkShowed.Exists(n => n == i))
                    addedItems.Add(i);
            }

            return addedItems;
        }

        public void DetachView()
        {
            Unlisten();
        }

        private void Listen()
        {
            _view.Listen(OnClick, OnEndDrag);
        }

        private void OnEndDrag(int index)
        {
            if (index == _currentOpenTab) return;

            // Index 1 targets the second inventory's buffer; every other index targets the third.
            var id = index == 1
                ? _inventoryTabChange.NameStandartOpenBuffer 
                : _inventoryTabChange.NameThirdOpenBuffer;

            var seedStorage = new Storage(id);
            var storage = new SuperStorage(new IOpenable[] {seedStorage});
            
            var itemStorageContainer = FindFirstFreeInSuperStorage(storage);
            var spaceIndex = FindFreePlaceInStorage(itemStorageContainer);

            // With no empty slot, the backpack stays put, the current tab is unchanged, and back
            // is set to reopen the tabs screen.
            if (spaceIndex == -1)
            {
                _onBack.Listen(() => { _windows.Open(ScreenNames.TABS); });
                return;
            }

            _currentOpenTab = index;
            
            var backpack = _backpacksManager.Model.CurrentBackpack;
            itemStorageContainer.SetItem(backpack,spaceIndex); 
        }

        private IStorage FindFirstFreeInSuperStorage(IStorage storage)
        {
            // A full storage that allows direct take must be a SuperStorage, or the cast throws.
            // Its children are then searched, and the first non-null result wins.
            if (storage.IsFull && storage.AllowDirectTake)
            {
                var findStorages = from superStorage in ((SuperStorage)storage).Containers
                    select FindFirstFreeInSuperStorage(superStorage);

                var storages = findStorages.ToList();
                var selectStorage = storages.Find(n => n != null);
                return selectStorage;
            }

            return storage.IsFull ? null : storage;
        }
        
        private int FindFreePlaceInStorage(IStorage storage)
        {
            // Returns the first slot with no item. It returns -1 when the storage is null or every
            // slot is filled.
            if (storage == null) return -1;

            var length = storage.ItemInfos.Length;

            for (var i = 0; i < length; ++i)
                if (storage.ItemInfos[i].Item == null)
                    return i;

            return -1;
        }

        private void Unlisten()
        {
            _view.Unlisten();
        }


        private void OnClick(int index)
        {
            // Replaces the back action so that pressing back closes the current window.
            _onBack.Listen(() =>
            {
                _windows.Close();
            });
            _currentOpenTab = index;
        }

        private void BuySecondInventory()
        {
            SuccessBuy();
        }

        private void SuccessBuy()
        {
        }

        public void BuyThirdInventory()
        {
            CheckForIos(); 
        }
        
        private void BuySecondInventoryIos()
        {
        }
        
        private void BuyThirdInventoryIos()
        {
        }

        private void BuyInventory(string uid)
        {
            // After the tab switch and window close, the third uid is recorded and saved so the
            // purchase persists.
            _inventoryTabChange.TabsEquip(1);
            _backpacksManager.OpenThirdInventory.OpenTab3Inventory();
            _windows.Close();
            _addInventory.AddInventory(uid);
            _addInventory.SaveInventoryInfo();
        }

        /// <summary>
        /// The uids of the second and third inventories (the extra storages).
        /// </summary>
        public string InventoryTwoUid => _inventoryTabChange.NameStandartOpenBuffer;

        public string InventoryThreeUid => _inventoryTabChange.NameThirdOpenBuffer;

        /// <summary>
        /// The third inventory is bought through the store on iOS; elsewhere its popup sells it for dublons.
        /// </summary>
        private void CheckForIos()
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                BuyThirdInventoryIos();
                return;
            }
            // The price is read once into cost, so the popup label and the amount passed to
            // RemoveDublons match.
            var cost = _extraSettings.CostSecondInventory;
            _windows.Open<InventoryTabOpenManager, InventoryTabOpenManager.InventoryTabOpenValue>(new InventoryTabOpenManager.InventoryTabOpenValue
            {
                Cost = cost,
                OnBuy = () => _dublonSignals.RemoveDublons(cost, "Buy_inventory", () => BuyInventory(InventoryThreeUid))
            });
        }
    }
}
