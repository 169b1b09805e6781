/*
 * Connects item action views (use, remove, split) to the currently selected item. Views register
 * through AttachView and receive this manager's handlers. Step, run as an IStepable, recomputes
 * which buttons every view shows from the SelectionManager, the window controller and the backpack
 * manager. Use first grants any follow-up item group, then dispatches on the Usable type. Remove
 * opens the processes window filled with the item's details, and split moves the selected item
 * into the first empty cell of the selected backpack.
 */
using System.Collections.Generic;
using Acme.Gui.Controllers;
using Containers;
using Containers.Models;
using DefaultNamespace;
using Survival.Drag.PlayerBackpacks;
using Spreadsheets.Stepables;
using Survival.Controllers.Processes;
using Survival.Signals;
using Survival.Widgets.UI.Button;
using Things.Models;
using UnityEngine;
using Zenject;
using Item = Things.Models.Item;

namespace Survival.Controllers.ActionWithItemsButtons {
	public class ActionWithItemsManager : IStepable {
		private readonly SelectionManager _selectionManager;
		private readonly PutInPlayer _putInPlayer;
		private readonly Acme.Gui.Controllers.WindowsController _windows;
		private Other.AudioPlayer _audioPlayer;
		private readonly AddItemGroup _addItemGroup;
		private readonly PlayerBackpacksManager _playerBackpacksManager;

		/// <summary>
		/// Attached views are keyed by Unity instance ID, so attaching the same view twice is a
		/// no-op and its handlers are bound once.
		/// </summary>
		private readonly Dictionary<int, ActionWithItemsView> _views = new Dictionary<int, ActionWithItemsView>();
		public bool IsPaused { get; }

		private int _selectedIndex = 0;
		private IStorage _selectedStorage;

		public void AttachView(ActionWithItemsView view) {
			var id = view.GetInstanceID();
			if (_views.ContainsKey(id))
				return;
			_views.Add(id, view);
			view.Listen(OnUse, OnRemove, OnSplit);
		}

		public void DetachView(ActionWithItemsView view) {
			var id = view.GetInstanceID();
			if (_views.ContainsKey(id)) {
				_views.Remove(id);
				view.Unlisten();
			}
		}

		public void Step() {
			var usable = _selectionManager.selected.item as Usable;
			var folder = _selectionManager.selected.item as Folder;
			// This is a lifted comparison: for an item that is not a Folder, folder?.Size is null
			// and isEmpty is false, while a Folder with Size 0 gives true.
			var isEmpty = folder?.Size <= 0;
			foreach (var view in _views.Values) {
				view.EnableSplitButton(IsEnableSplitButton());
				view.EnableUseButton(usable != null && IsEnableUseButton());
				view.EnableRemoveButton(IsEnableRemoveButton());
				if(!_selectionManager.isUsable) {
					view.EnableBottomButtons(false);
				} else {
					// Bottom buttons hide only for an empty folder, unless its uid is the dublons
					// process; for example, a Folder with Size 0 and any other uid gives false.
					view.EnableBottomButtons(!(isEmpty && _selectionManager.selected.item.Uid != ProcessesManager.DUBLONS_PROCESS));
				}
			}
		}

		private bool IsEnableSplitButton() {
			// Split needs a Container selection in the player's inventory storage, no cursor
			// window open and no backpack operation in progress.
			return _selectionManager.isUsable
				   && IsInventory()
				   && !_windows.HasOpen(WindowsController.Type.Cursor)
				   && !_playerBackpacksManager.InProcess;
		}

		private bool IsInventory() {
			return _selectionManager.containerType == SelectionManager.EContainerType.Container
				&& _selectionManager.selected.storage.Uid == _putInPlayer.inventoryUid;
		}

		private bool IsFreeCell(IStorage storage) {
			foreach(var cell in storage.GetCells(_putInPlayer.inventoryUid)) {
				if(cell.IsEmpty())
					return true;
			}

			return false;
		}

		private bool IsEnableUseButton() {
			return _selectionManager.isUsable &&
				   !_windows.HasOpen(WindowsController.Type.Cursor);
		}
		
		private bool IsEnableRemoveButton() {
			return _selectionManager.isUsable
				   && !_windows.HasOpen(WindowsController.Type.Cursor)
				   && !_playerBackpacksManager.InProcess;
		}

		private void OnUse() {
			UseSelector(_selectionManager.selected.item);
		}

		private void OnRemove() {
			var item = _selectionManager.selected.item;
			if(_windows.TryOpenByUid(WindowsController.WindowUid.PROCESSES)) {
				// The cast relies on the processes window being current right after it opened;
				// details are filled only when that view has them.
				var processedWindow = (ProcessesWindowView)_windows.Current;
				if(processedWindow.details != null) {
					processedWindow.details.title = item.Name;
					processedWindow.details.icon = item.Icon;
					processedWindow.details.description = item.Description;
				}
			}
		}

		private void OnRemoveYes() {
			_selectionManager.selected.storage.Remove(_selectionManager.selected.cell);
			_windows.Close(WindowsController.Type.Cursor);
		}

		private void UseSelector(Item item) {
			var usable = item as Usable;
			if(usable != null) {
				// This runs before the type switch, for every Usable type, and only acts when the
				// selection sits in the player's inventory.
				AddAfterUseItem(usable.Uid);
				switch (usable.Type) {
					case Usable.EType.Equipment:
						Equip();
						break;
					case Usable.EType.Consummable:
						Consume();
						break;
				}
			}
		}

		private void AddAfterUseItem(string uid) {
			if(_putInPlayer.inventoryUid != _selectionManager.selected.storage.Uid) {
				return;
			}

			_addItemGroup.Invoke(uid);
		}

		private void Equip() {
			_windows.TryOpen(WindowsController.Type.Equipment, SignalBus.Get<OpenEquipWindow>());
		}

		private void Consume() {
			_audioPlayer.Play(Other.AudioPlayer.UseConsummable);
		}

		private void OnSplit() {
			// The search covers the selected backpack's cells of the selected storage; if none is
			// empty, the split changes nothing.
			var freeCell = FindFirstFreeCell(_selectionManager.selected.storage);
			if (freeCell != null) {
				freeCell.Set(_selectionManager.selected.item);
				_selectionManager.selected.cell.Set(null);
			}
		}

		private Cell FindFirstFreeCell(IStorage storage) {
			foreach (var cell in storage.GetCells(_playerBackpacksManager.SelectedBackpack.Uid)) {
				if (cell.IsEmpty()) return cell;
			}
			return null;
		}

		/// <summary>
		/// The source's panel closes: its views stop listening.
		/// </summary>
		public void Remove(PlayerInventorySource source) {
			// The views are copied first because DetachView removes entries from the dictionary
			// being enumerated; every view is detached.
			foreach (var view in new List<ActionWithItemsView>(_views.Values))
				DetachView(view);
		}
	}

	/// <summary>
	/// The panels that attach action views.
	/// </summary>
	public enum PlayerInventorySource {
		DragInventory
	}
}
