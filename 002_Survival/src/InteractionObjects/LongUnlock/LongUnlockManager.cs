using System.Collections.Generic;
using System.Linq;
using Acme.Gui.Interfaces;
using Containers;
using Containers.Controllers;
using Containers.Models;
using DropContainers;
using Statistics.Signals;
using Survival;
using Survival.Controllers;
using Things.Models;
using UnityEngine;

namespace InteractionObjects.LongUnlock
{
	/// <summary>
	/// Manages the locked-container screen where the required items are handed over and the lock is
	/// opened over time.
	/// </summary>
	public class LongUnlockManager : IBackpack, IPanel
	{
		public class Transitions
		{
			public Acme.Gui.Signals.OpenSignal<LongUnlockDonePopupManager, LongUnlockDonePopupManager.LongUnlockDoneData> LongUnlockPopup;
		}
		/// <summary>
		/// Static, so the uid is shared across all instances rather than held per screen.
		/// </summary>
		public static string LockUid;
		private readonly LongUnlockData _data;
		private readonly UILongUnlockPanel _view;
		private readonly DropContainerManager _dropContainerManager;
		private readonly Acme.Localization.Interfaces.ILocalizationInternal _localization;
		private readonly Items _items;
		private readonly ContainersFactory _containersFactory;
		private readonly SelectionManager _selection;
		private readonly StatisticsAdd _statisticsAdd;
		private readonly LongUnlockManager.Transitions _transitions;
		/// <summary>
		/// Signals for coin handling; the container entry's Dublons field holds its coin price.
		/// </summary>
		private readonly Dublons.Signals.DublonSignals _dublonSignals;
		private readonly Acme.Gui.Signals.OnBack _back;
		private IStorage _storage;
		private LongUnlockData.LongUnlock _uniqueContainerData;
		public string Uid { get; }
		public void Attach(Transform parent)
		{
			_view.Attach(parent);
			_uniqueContainerData = _data.Get(LockUid);
			_storage = CreateStorage(_uniqueContainerData);
			_view.Set(_storage);
			Refresh();
		}
		private void Refresh()
		{
			_view.Refresh();
			_view.RefreshDescription(_storage);
			_view.SetButton(_storage.All(UICellForLock.IsDone));
		}
		public void Detach()
		{
			_view.Detach();
		}
		public void Listen()
		{
			_view.Listen(OnClick, _uniqueContainerData.Keys, OnInventoryClick, OnInventoryDrag, _uniqueContainerData.Picture);
		}
		/// <summary>
		/// Predicate applied per cell, given the cell, its index and its container: a cell of a
		/// thing the lock still asks for.
		/// </summary>
		private bool Filter(Cell cell, int index, CellContainer container)
		{
			return !cell.IsEmpty() && _storage.Any(x => x.CountNeedItemId() > 0 && x.Thing.Uid == cell.Thing.Uid);
		}
		private void RefreshStorage()
		{
			_view.Set(_storage);
			Refresh();
		}
		/// <summary>
		/// Builds the drop storage from a container entry's item list.
		/// </summary>
		private IStorage CreateStorage(LongUnlockData.LongUnlock data)
		{
			IStorage storage = null;
			return InitializeStorage(ref storage, data.Items);
		}
		/// <summary>
		/// Takes the storage by ref, so the caller's variable can be replaced as well as returned.
		/// The lock's saved storage keeps what was already given; a new one asks for every item.
		/// </summary>
		private IStorage InitializeStorage(ref IStorage storage, List<LongUnlockData.Item> items)
		{
			storage ??= _containersFactory.GetSavedContainer(LockUid);
			if (storage != null)
				return storage;
			storage = _containersFactory.Container(LockUid, items.Count);
			for (var i = 0; i < items.Count; i++)
				storage[i].Set(ThingsFactory.CreateItem(items[i].Uid), items[i].Count);
			return storage;
		}
		/// <summary>
		/// All the items asked for are given: the lock is gone and the player is told.
		/// </summary>
		private void OnClick()
		{
			if (!_storage.All(UICellForLock.IsDone))
				return;
			_containersFactory.RemoveContainer(LockUid);
			_statisticsAdd.Invoke(LockUid, 1);
			_back.Dispatch();
			_transitions.LongUnlockPopup.Open(new LongUnlockDonePopupManager.LongUnlockDoneData
			{
				Header = _localization.GetText(_uniqueContainerData.Keys.Header),
				Description = _localization.GetText(_uniqueContainerData.Keys.Description),
				AmountDublon = _uniqueContainerData.Dublons
			});
		}
		/// <summary>
		/// A cell of the player's inventory gives the lock as many of its thing as the lock asks.
		/// </summary>
		private void OnInventoryClick(int index, IStorage storage)
		{
			var cell = storage[index];
			if (!Filter(cell, index, null))
				return;
			var asked = _storage.First(x => x.CountNeedItemId() > 0 && x.Thing.Uid == cell.Thing.Uid);
			var given = Mathf.Min(asked.Quantity, cell.Quantity);
			cell.Remove(given);
			asked.Remove(given);
			storage.Fire();
			RefreshStorage();
		}
		private void OnInventoryDrag(int index, IStorage storage)
		{
			OnInventoryClick(index, storage);
		}
		public void Unlisten()
		{
			_view.Unlisten();
		}
	}
}
