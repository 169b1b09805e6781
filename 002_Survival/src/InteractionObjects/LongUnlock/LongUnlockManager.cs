using System.Collections.Generic;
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
		}
		private void Refresh()
		{
		}
		public void Detach()
		{
		}
		public void Listen()
		{
		}
		/// <summary>
		/// Predicate applied per cell, given the cell, its index and its container.
		/// </summary>
		private bool Filter(Cell cell, int index, CellContainer container)
		{
			return default(bool);
		}
		private void RefreshStorage()
		{
		}
		/// <summary>
		/// Builds the drop storage from a container entry's item list.
		/// </summary>
		private IStorage CreateStorage(LongUnlockData.LongUnlock data)
		{
			return null;
		}
		/// <summary>
		/// Takes the storage by ref, so the caller's variable can be replaced as well as returned.
		/// </summary>
		private IStorage InitializeStorage(ref IStorage storage, List<LongUnlockData.Item> items)
		{
			return null;
		}
		private void OnClick()
		{
		}
		private void OnInventoryClick(int index, IStorage storage)
		{
		}
		private void OnInventoryDrag(int index, IStorage storage)
		{
		}
		public void Unlisten()
		{
		}
	}
}
