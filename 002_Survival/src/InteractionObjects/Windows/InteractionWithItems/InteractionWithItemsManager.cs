/*
 * Declares a panel manager for interacting with an object by giving it items, together with its
 * view. The manager implements the backpack and panel interfaces. It holds the view, selection,
 * localization, containers, item database and drag item it works with, plus a storage, a stack
 * container and a map of needed items keyed by string with integer counts. Its nested Transitions
 * opens a "no have item" window that takes that same kind of map. The view derives from
 * AbstractPanel and has an inventory display, text fields, result slots and item-name texts set in
 * the inspector, and a selector and DI container injected by Zenject.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Containers;
using Containers.Controllers;
using Containers.Models;
using DefaultNamespace.InteractionObjects.Windows.WindowNoHaveItem;
using InteractableInterface;
using InteractableInterface.StandartView;
using Survival;
using Survival.Controllers;
using Survival.Widgets;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace InteractionObjects.Windows.InteractionWithItems
{
	public class InteractionWithItemsManager : IBackpack, IPanel
	{
		public class Transitions
		{
			/// <summary>
			/// The payload type matches _needItems, a map from string key to integer count.
			/// </summary>
			public readonly Acme.Gui.Signals.OpenSignal<NoHaveItemManager, Dictionary<string, int>> NoHaveItem;
		}
		private readonly UIInteractionWithItem _view;
		private readonly SelectionManager _selection;
		private readonly InteractionManager _interactionManager;
		private readonly Acme.Localization.Controllers.LocalizationManager _localization;
		private readonly Acme.Gui.Signals.OnBack _onBack;
		private readonly InteractionWithItemsManager.Transitions _transitions;
		private readonly ContainersFactory _containersFactory;
		private readonly Survival.Signals.AddItemGroup _addItems;
		private readonly Things.Models.Items _itemsDb;
		private readonly Survival.Widgets.UIDragItem _dragItem;
		private IStorage _storage;
		private StackContainer _container;
		/// <summary>
		/// Uses the same dictionary shape that the NoHaveItem signal opens with.
		/// </summary>
		private Dictionary<string, int> _needItems;
		public string Uid { get; }
		public void Attach(Transform parent)
		{
		}
		private IStorage CreateContainer(int size, string uid)
		{
			return null;
		}
		public void Detach()
		{
		}
		public void Listen()
		{
		}
		public void Unlisten()
		{
		}
		private void OnInventoryClick(int index, IStorage storage)
		{
		}
		private void OnInventoryDrag(int index, IStorage storage)
		{
		}
		private void ReturnExcessItems(IStorage storage)
		{
		}
		private bool CheckAllNotEmpty(IStorage storage)
		{
			return default(bool);
		}
		private bool CheckItems(IStorage storage)
		{
			return default(bool);
		}
		private void Refresh()
		{
		}
	}
	public class UIInteractionWithItem : AbstractPanel
	{
		/// <summary>
		/// Inventory display set in the inspector, separate from the lock's own slots.
		/// </summary>
		[SerializeField]
		private UIDragContainerDisplay _inventory;
		[SerializeField]
		private Text _name;
		[SerializeField]
		private Text _wantItem;
		/// <summary>
		/// Result slots and item-name texts are two separate inspector arrays.
		/// </summary>
		[SerializeField]
		private UIUpgradableResultSlot[] _items;
		[SerializeField]
		private Text[] _itemsName;
		/// <summary>
		/// Filled by Zenject injection, not in the inspector.
		/// </summary>
		[Inject]
		private InteractableSelecterInventory _selecterInventory;
		[Inject]
		private DiContainer _di;
		private IStorage _inventoryStorage;
		private List<InteractableComponentInventory> _interactableList;
		private List<InteractableComponent> _inventorySimple;
		private void Awake()
		{
		}
		public void SetInventory(IStorage storage)
		{
		}
		/// <summary>
		/// Has the same callback shape as the lock display's Listen: slot index, storage, and a
		/// drag item.
		/// </summary>
		public void Listen(Action<int, IStorage> onInventory, Action<int, IStorage> onInventoryDrag, Survival.Widgets.UIDragItem dragItem)
		{
		}
		public override void Unlisten()
		{
		}
		public void Refresh()
		{
		}
		public void SetItems(Things.Models.Item[] itemsForTake, int[] quantity, string[] names)
		{
		}
		/// <summary>
		/// Overload of Refresh that takes a name, a wanted-item text and a storage.
		/// </summary>
		public void Refresh(string name, string textWantItem, IStorage storage)
		{
		}
	}
}
