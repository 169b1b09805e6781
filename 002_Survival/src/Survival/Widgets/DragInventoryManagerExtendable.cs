using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Gui;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Advertising;
using Advertising.Enums;
using Containers;
using Containers.Controllers;
using DefaultNamespace;
using Dublons.Signals;
using Observer;
using Observer.Interfaces;
using Other;
using Survival.Controllers;
using Survival.Controllers.ActionWithItemsButtons;
using Survival.Drag;
using Survival.Drag.OpenCellWindow;
using Survival.Drag.PlayerBackpacks;
using Survival.Signals;
using Survival.Views.HintStatus;
using Survival.Windows;
using Survival.Windows.Panels;
using Survival.Windows.Panels.NewStations.Burner;
using Things;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using Zenject;

namespace Survival.Widgets {
	/// <summary>
	/// Backpack panel that grows the inventory either by a free backpack from the backpack manager
	/// or by paying dublons or watching a rewarded video.
	/// </summary>
	public class DragInventoryManagerExtendable : IBackpack, IPanel {
		public class Transitions {
			public readonly OpenSignal<NotEnoughSpacePopupManager, Action[]> NotEnoughSpace;

			public readonly OpenSignal<VideoOrDublonsExtendedManager, VideoOrDublonsExtendedValue> VideoOrDublons;

			public readonly OpenSignal<BankManager, string> Bank;

			public readonly OnBack Back;
		}

		public string Uid => DragInventoryAuxCtx.TypeId;

		public IStorage Inventory => _inventory;

		private readonly UIInventoryPanelWithPlayerBackpacks _view;
		private readonly IStorage _inventory;
		private readonly SelectionManager _selection;
		private readonly UIDragItem _dragItem;
		private readonly LowStatusSignal _lowStatus;
		private readonly Consume _onConsume;
		private readonly ExtendableBackpackSettings _settings;
		private readonly PlayerBackpacksManager _playerBackpacksManager;
		private readonly HintStatusManager _hintStatusManager;
		private readonly ActionWithItemsManager _actionWithItemsManager;
		private readonly ContainersFactory _containersFactory;
		private readonly Transitions _transitions;
		private readonly InventoryNext _inventoryNext;
		private readonly LoadLevelManager.Signals.UnloadLevel _unloadLevel;
		private readonly DublonSignals _dublonSignals;
		private readonly AdvertiseShow _advertiseShow;
		private readonly AudioPlayer _audioPlayer;

		private string _statusUid;
		private int _nextSize;
		private int _nextCost;
		private bool _isListen;

		public void Attach(Transform parent) {
			_view.Attach(parent);
			_dragItem.Attach(parent);
		}

		private void OnUnloadLevel() {
			_playerBackpacksManager.Unload();
		}

		public void ResetBlink() {
			// The backpack is created for the size that follows the current one; a null result
			// turns the hint status on, otherwise any earlier status is removed.
			var inventorySize = _settings.NextSize(Inventory.Uid, Inventory.Length);
			var storage = inventorySize > Inventory.Length
				? _playerBackpacksManager.CreateContainer(inventorySize)
				: null;

			Blink(
				storage == null,
				Convert.ToString(System.Diagnostics.Stopwatch.GetTimestamp())
			);
		}

		public void SetAvailableItems(Item[] things) {
			_view.SetAvailableItems(things);
		}

		public void ResetAvailable() {
			var things = Inventory.Select(thing => thing.Item).ToArray();
			_view.ResetAvailable(things);
		}

		/// <summary>
		/// When cond is false, only the last stored uid is removed, and only if the hint manager
		/// still holds it.
		/// </summary>
		private void Blink(bool cond, string statusUid) {
			if (cond) {
				_statusUid = statusUid;
				_hintStatusManager.Update(_statusUid);
			} else {
				if (_hintStatusManager.Has(_statusUid)) {
					_hintStatusManager.Delete(_statusUid);
				}
			}
		}

		public void Detach() {
			_dragItem.Detach();
			_view.Detach();

			Unlisten();
		}

		public void Listen() {
			_isListen = true;

			// Every handler appended here must be removed in Unlisten, or repeated Listen calls
			// would invoke it several times.
			_view.Listen(OnInventoryClick, OnInventoryDrag, OnBuy, NextWithRefresh, _dragItem);
			_view.SetBackpack(_inventory, null);
			Refresh();

			_onConsume.Append(OnConsume);
			_inventoryNext.Append(Refresh);
			_unloadLevel.Append(OnUnloadLevel);
			
			_transitions.Back.Add(OnYes);
			
			_advertiseShow.OnClose += OnVideoSucces;
			Inventory.Listen(OnExtend);
		}

		private void OnExtend() {
			Refresh();
		}

		/// <summary>
		/// Guarded by _isListen so a second call, or a Detach without a prior Listen, does not
		/// remove handlers twice.
		/// </summary>
		public void Unlisten() {
			if (!_isListen) return;
			_isListen = false;

			_view.Unlisten();

			_onConsume.Remove(OnConsume);
			_inventoryNext.Remove(Refresh);
			_unloadLevel.Remove(OnUnloadLevel);
			
			_transitions.Back.Remove(OnYes);
			
			_advertiseShow.OnClose -= OnVideoSucces;
			Inventory.Unlisten(OnExtend);

			_actionWithItemsManager.Remove(PlayerInventorySource.DragInventory);
		}

		/// <summary>
		/// A free backpack takes priority: its size is used and the cost is forced to zero.
		/// Otherwise the size grows by GetNextSize and the price comes from GetNextCost, e.g. size
		/// 20, next step 5, gives 25.
		/// </summary>
		private void RefreshNext() {
			var backpacks = _playerBackpacksManager.GetAvailable();
			if (backpacks.Any()) {
				var fb = backpacks.First();
				_nextSize = fb.Size;
				_nextCost = 0;
			} else {
				_settings.Next(_inventory.Uid, _inventory.Length, out _nextSize, out _nextCost);
			}

			_view.SetNext(new PlayerBackpackSettings {
				Size = _nextSize,
				Cost = _nextCost
			});
			
			// The second buy button is hidden when the cost is zero, so a free backpack shows no
			// dublon price.
			int dublons = _nextCost;
			if (dublons == 0) {
				_view.nextSecond.SetActive(false);
			} else {
				_view.nextSecond.SetActive(true);
				_view.dublonsRed.text = dublons.ToString();
			}
		}

		private void OnBuy() {
			var action = new Action(Next);
			OnEnoughDublons(action);
		}

		/// <summary>
		/// The dialog's video choice starts the rewarded ad; its cancel choice hides the ad.
		/// </summary>
		public void OnBuyVideoImmediately() {
			var action = new Action(OnExtendQuestion);
			var value = new VideoOrDublonsExtendedValue {
					Cost = _nextCost,
					OnBuy = action
			};
			
			_transitions.VideoOrDublons.Open(value);
		}

		public void OnBuyVideo() {
			OnExtendQuestion();
		}

		private void OnExtendQuestion() {
			_advertiseShow.ShowRewardedVideoo();
		}
		
		private void OnYes() {
			_advertiseShow.Free();
		}

		/// <summary>
		/// Extension happens only on a finished video; a cancelled one changes nothing.
		/// </summary>
		private void OnVideoSucces(Result result) {
			switch (result) {
				case Result.Canceled:
					break;
				case Result.Finished:
					Next();
					break;
			}
		}

		/// <summary>
		/// Both actions are built before the balance check, and the current dublon item is set to
		/// Backpack; with enough dublons the first (pay, then extend) runs at once.
		/// </summary>
		private void OnEnoughDublons(Action onNext) {
			var stack = new Action[2];
			// First action pays the current cost and then extends; the second opens the bank for
			// backpacks.
			stack[0] = () => _dublonSignals.RemoveDublons(_nextCost, DublonItem.Backpack, onNext);
			
			_dublonSignals.CurrentItem = DublonItem.Backpack;
			stack[1] = () => _transitions.Bank.Open(DublonItem.Backpack);
			
			if (_playerManager.GetPlayerJson().Dublon >= _nextCost) {
				stack[0]();
			} else {
				var transition = _transitions.NotEnoughSpace;
				transition.Open(stack);
			}
		}
		
		/// <summary>
		/// Recomputes the next offer after extending, then pushes the new inventory to the
		/// containers factory.
		/// </summary>
		private void Next() {
			// The player's bag takes the cells the next size adds to the size counted so far (the first
			// size until one is bought); the inventory keeps the size it reached.
			var size = Math.Max(_inventory.Length, _settings.GetFirstSize(_inventory.Uid));
			_inventory.Container.ReCount(_inventory.Container.Length + _nextSize - size);
			_inventory.Open(_nextSize - _inventory.Length);
			_playerBackpacksManager.CombineContainers();
			_view.SetBackpack(_inventory, null);
			RefreshNext();
			
			_containersFactory.RegisterContainer(_inventory.Uid, _inventory.Container);
		}

		private void NextWithRefresh() {
			OnBuy();
			Refresh();
		}

		private void OnConsume(Item item) {
			
		}

		/// <summary>
		/// Click and drag both activate the backpack at that index.
		/// </summary>
		private void OnInventoryClick(int index, IStorage storage) {
			_playerBackpacksManager.Activate(index);
		}
		
		private void OnInventoryDrag(int index, IStorage storage) {
			_playerBackpacksManager.Activate(index);
			// A thing dropped on the cell: it changes places with what the cell holds, or stacks onto the same thing.
			if (_dragItem.Item != null) storage.Container.SwapOrCombine(index, _dragItem.Item, _dragItem.From);
		}

		public void Refresh() {
			RefreshNext();
		}

		public List<AbstractDragCell> GetCells() {
			return _view.GetCells();
		}

		private readonly PlayerManager _playerManager;

		/// <summary>
		/// Writes the inventory with the other containers.
		/// </summary>
		public void Save() => _containersFactory.Saver.SaveFull();

		/// <summary>
		/// The inventory takes the size given as its next part.
		/// </summary>
		public void onExtend(int size) {
			_nextSize = size;
			Next();
		}

		/// <summary>
		/// A station panel's columns of items by its view and place (an items column each), reset to no
		/// selection; what the player's backpacks give up for a recipe, as much as they hold.
		/// </summary>
		public InventoryColumns Inventories => _columns ??= new InventoryColumns();
		private InventoryColumns _columns;

		public IStorage FirstInventories => _playerBackpacksManager.PlayerContainer.Storage;

		public void Reset(StackContainer container) => container.Deselect();

		public void RemoveEvenEmpty(Things.Models.ThingType thing, int count, int change = 0) =>
			_playerBackpacksManager.PlayerContainer.Remove(thing, count);

		public class InventoryColumns {
			private readonly Dictionary<(object, int), StackContainer> _columns = new Dictionary<(object, int), StackContainer>();

			public List<Containers.Models.Cell> this[GameObject view] => _columns.Where(x => x.Key.Item1 == view).OrderBy(x => x.Key.Item2).Select(x => x.Value.Storage.Cells[0]).ToList();

			public StackContainer this[GameObject view, (int Index, Type Kind) column] => Get(view, column.Index);

			public StackContainer this[int column, Type kind] => Get(kind, column);

			private StackContainer Get(object owner, int index) => _columns.TryGetValue((owner, index), out var container) ? container : _columns[(owner, index)] = new StackContainer(new Containers.Models.Storage((string)null, 1, 1)) { Kind = typeof(ItemsColumn) };

			public void Remove(Things.Models.Item[] items) {
				foreach (var column in _columns.Values.Where(x => items.Any(item => item != null && x.Contains(item.Uid))))
					column.Clear();
			}
		}
	}
}
