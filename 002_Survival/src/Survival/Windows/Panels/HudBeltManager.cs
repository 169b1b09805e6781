/*
 * Keeps the HUD belt panel in step with the belt's cell container and routes cell clicks into the
 * shared selection manager. Listen subscribes to cell updates, the raft-exit signal, the
 * building-reset signal and the view's click event, then redraws every cell; Unlisten removes
 * those handlers, and OnUnloadLevel calls it. Each cell redraw sets the icon and item, then
 * reapplies the current selection so the highlight follows changed contents. The selected slot is
 * held as an index that Select changes only after the item passes its checks.
 */
using System.Collections.Generic;
using Acme.Gui.Interfaces;
using Containers.Controllers;
using Survival.Controllers;
using DefaultNamespace.Preview;
using LoadLevelManager.Signals;
using Survival.Signals;
using Survival.Views.Panels;
using Survival.Weapon.Models;
using Things.Models;
using UnityEngine;
using Zenject;

namespace Survival.Windows.Panels
{
    public class HudBeltManager : IHud, IPanel
    {
        private readonly UIHudBeltPanel _view;
        private readonly CellContainer _belt;
        private readonly PlayerOutRaft _onPlayerOutRaft;
        private readonly ResetBuilding _onResetBuilding;

        private readonly FindConstructionPlace _findConstructionPlace;
        private readonly UnloadLevel			_unloadLevel;

        private readonly SelectionManager _selectionManager;

        private bool _isSwim;
        /// <summary>
        /// Index of the highlighted belt cell; it starts at 0 and changes only at the end of a
        /// successful Select, so a rejected click keeps the old index.
        /// </summary>
        private int _itemSelected;
        
        private bool _initialized;
        private Item _needSelect;
        private bool _listen;

        public string Uid => this.GetType().ToString();

        private void OnUnloadLevel()
        {
	        this.Unlisten();
        }

        private void OnSwim(bool cond) => _isSwim = cond;

        public void Attach(Transform parent)
        {
            _view.Attach(parent);
        }

        public void Detach()
        {
            _view.Detach();
        }

        public void Listen()
        {
            // Guard against double subscription, since OpenInventory also calls Listen and a
            // second subscription would run OnBelt twice per update.
            if (_listen == true) return;
            _listen = true;
            _belt.OnUpdateCell += OnBelt;
            _onPlayerOutRaft.Add(OnSwim);
            _onResetBuilding.Add(this.Refresh);
            _view.OnClick += Select;
            // Subscriptions only catch later changes, so the current contents are drawn at once.
            Refresh();
        }

        public void Unlisten()
        {
            // Clearing the flag lets the next Listen subscribe again.
            _listen = false;
            _belt.OnUpdateCell -= OnBelt;
            _onPlayerOutRaft.Remove(OnSwim);
            _onResetBuilding.Remove(this.Refresh);
            _view.OnClick -= Select;
        }

        private void Refresh()
        {
	        // Each slot is redrawn by looking its item up again by index.
	        foreach (var item in this._belt.Items)
		        this.OnBelt(this.ItemIndexOf(item));
        }

        private void OnBelt(int index)
        {
            var item = _belt.Items[index];
            if (item == null)
            {
                _view.ClearCell(index);
            }
            else if (Listing.Interactable.Contains(item.Type))
            {
                // Interactable items wipe the cell view before setting icon and item; the other
                // branch overwrites without clearing.
                var view = _view.GetCell(index);
                view.Clear();
                view.SetIcon(Listing.GuiIcon[item.Type]);
                view.SetItem(item);
                // Reapplies the selection so the highlight and selection manager follow whatever
                // now sits in the selected slot.
                Select(_itemSelected);
            }
            else
            {
                var view = _view.GetCell(index);
                view.SetIcon(Listing.GuiIcon[item.Type]);
                view.SetItem(item);
                Select(_itemSelected);
            }
        }

        #region SELECT SYSTEM

        private void Select(int index)
        {
            var item = _belt.Items[index];
            
            // The old highlight goes first, so at most one cell is lit and a rejected item leaves
            // none lit.
            _view.DeselectCell(_itemSelected);
            
            //Если предмет лежит в запрете или не может быть взят
            if (
                (item != null &&
                Listing.ForbiddenHandling.Contains(item.Type))
                ||
                (item != null &&
                !Listing.CanPickup.Contains(item.Type))
                ||
                item is ConstructionAbstractItem
                ||
                _onPlayerOutRaft.Value && _isSwim == false
            )
            {
                // Rejected: the item (possibly null) is reset in the selection manager and the
                // method returns before _itemSelected changes; being out of the raft while not
                // swimming also rejects.
                _view.DeselectCell(index);
                _selectionManager.ResetSelection(item);
                return;
            }

            // An empty slot clears the selection instead of selecting null.
            if (item != null)
			    _selectionManager.SetSelection(item);
            else
                _selectionManager.ResetSelection(false);

            
            // Boost items get the "boost" highlight style, everything else "default".
            if (item != null && Listing.Boost.Contains(item.Type))
            {
	            _view.SelectCell(index, "boost");
            }
            else
            {
                _view.SelectCell(index, "default");
            }
            _itemSelected = index;
        }

        #endregion

        public string GetSelectedItem()
        {
	        try
	        {
		        // Any failure, such as an empty slot, is caught and gives an empty name.
		        return _belt.Items[_itemSelected].Name;
	        }
	        catch
	        {
		        return "";
	        }
        }

        public void PressSelected()
        {
	        Select(_itemSelected);
        }

        public bool PressOnItem(string item)
        {
	        return false;
        }

        public WeaponModel PressCellWeapon()
        {
	        return null;
        }

        public void OnBelt(Item item) => this.OnBelt(this._belt.Items.IndexOf(item));

        public void SelectItem(Item item)
        {
	        int index = _belt.Items.IndexOf(item);
	        Select(index);
        }

        public void DeselectItem()
        {
	        // _itemSelected is kept, so a later PressSelected selects the same slot again.
	        _view.DeselectCell(_itemSelected);
	        _selectionManager.ResetSelection(false);
        }

        private int ItemIndexOf(Item item) => this._belt.Items.IndexOf(item);

        /// <summary>
        /// The belt's cells, its slot clicked (index and storage), and its opening with the inventory,
        /// a redraw as the inventory changes it, and the unlock of a quest's slot or a bought one (the
        /// first locked cell opens).
        /// </summary>
        public CellContainer Container => _belt;

        public event System.Action<int, Containers.IStorage> OnClickSlot;

        public void OpenInventory() => Listen();

        /// <summary>
        /// The drag flag is ignored; every cell is redrawn.
        /// </summary>
        public void OnHud(bool drag) => Refresh();

        public void UnlockBelt() => UnlockBelt(true);

        public void UnlockBelt(bool unlock)
        {
	        // Takes the first cell, in container order, that is not yet activated; when all are
	        // active or unlock is false, nothing changes.
	        var cell = System.Linq.Enumerable.FirstOrDefault(_belt.Cells, c => !c.IsActivated);
	        if (unlock && cell != null)
		        cell.IsActivated = true;
        }

        public void OpenNewSlot() => UnlockBelt(true);

        public void OpenNewSlot(bool open) => UnlockBelt(open);
    }
}
