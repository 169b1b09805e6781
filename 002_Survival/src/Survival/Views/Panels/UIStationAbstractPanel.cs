using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using InteractableInterface.Interfaces;
using Containers;
using InteractableComponent = InteractableInterface.StandartView.InteractableComponent;
using HintInteractableComponent = InteractableDescription.Views.ItemObjectFindDescription;
using Containers.Models;
using Survival.Widgets;
using Survival.Widgets.UI.Button;
using Survival.Widgets.UI.Cells_Controllers;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Views.Panels
{
	/// <summary>
	/// Base for station screens; containers are keyed by storage Name and hold the widget cells
	/// built for that storage.
	/// </summary>
	public abstract class UIStationAbstractPanel : AbstractPanel
	{
		[Header("Backpack panel")]
		[SerializeField] protected UIDragItemCell _cellInputPrefab;
		[SerializeField] protected UIDragContainerDisplay _gridInput;
		
		[Inject] private DiContainer _di;
		
		[Header("Station storage")]
		[SerializeField] protected UISimpleButton _speedUp;
		[SerializeField] protected UISimpleButton _takeAll;
		
		protected UIDragItem _dragItem;

		/// <summary>
		/// The station's storage the panel shows.
		/// </summary>
		public IStorage Storage { get; set; }
		protected readonly Dictionary<UIDragItemCell, HintInteractableComponent> _descriptions = new Dictionary<UIDragItemCell, HintInteractableComponent>();
		protected readonly ContainerViews _containers = new ContainerViews();

		protected class Container
		{
			public UIDragItemCell CellPrefab;
			public UIDragItemCell[] Cells;
			public IInteractableComponent[] Interactable;
			public UIDragContainerDisplay CellsGrid;

			/// <summary>
			/// The first of the bonfire's input slots (the slots of a screen laid out by slot, 6 to 10);
			/// what a slot suggests is not kept.
			/// </summary>
			public const int STATION_INPUT_BONFIRE_1 = 6;

			public void ConfigureItemSuggester(Things.Models.Item[] items) { }

			public void ConfigureItemSuggesterForSlot() { }
		}
		
		protected virtual void Awake()
		{ 
		}
		
		public virtual void ContainerRegister() {}

		/// <summary>
		/// Registers a storage: its cells come from the panel's cell prefab, laid in its grid.
		/// </summary>
		public void ContainerRegister(IStorage storage) =>
			_containers[storage.Name] = new Container { CellPrefab = _cellInputPrefab, CellsGrid = _gridInput };

		/// <summary>
		/// Null checks let derived screens leave the speed-up or collect button out of the layout.
		/// </summary>
		protected void Listen(Action onCollect, UIDragItem dragItem, Action onSpeedUp)
		{
			_dragItem = dragItem;

			if (_takeAll != null)	
				_takeAll.Listen(onCollect);
			
			if (_speedUp != null)
				_speedUp.Listen(onSpeedUp);
			
			OnEnable();
		}
		
		/// <summary>
		/// The same, with the speed-up's callback before the drag item.
		/// </summary>
		protected void Listen(Action onCollect, Action onSpeedUp, UIDragItem dragItem) => Listen(onCollect, dragItem, onSpeedUp);

		public virtual void OpenCraftWindow(Survival.Models.StationRecipe reciept)
		{
		}
		
		public override void Unlisten()
		{
			foreach (var description in _descriptions.Values)
			{
				description.UnsetDescription();
			}
			
			foreach (var dict in _containers.Values)
			{
				var cells = dict.Cells;

				if (cells == null)
					continue;

				foreach (var cell in cells)
				{
					if (cell == null)
						continue;
					cell.Unlisten();
				}
			}
			
			
			OnDisable();

			if (_takeAll != null)
			{
				_takeAll.Unlisten();
			}
		}
		
		public virtual void ShowButtonSpeedUp(bool show, bool noInternet)
		{
		}
		
		/// <summary>
		/// Widgets are matched to storage cells by position; widgets beyond storage.Count stay
		/// untouched.
		/// </summary>
		public virtual void Refresh(IStorage storage)
		{
			if (_gridInput == null) return;
            
			Container container = GetConteiner(storage.Name);

			if (container == null || container.Cells == null) return;

			int i = 0;
			foreach (UIDragItemCell current in container.Cells )
			{
				if (i < storage.Count)
				{
					var index = i;
					string key = null;
					// The key uses the cell's own Index rather than the loop position, so it
					// follows the data cell.
					Cell cell = storage.Cells [i];

					if (cell.HasItem)
					{
						Refresh(cell, current);
						key = $"{storage.Name}_Cell_{storage.Cells [i].Index}";
					}

					// A widget that has an interactable gets a key, which stays null when the cell
					// is empty.
					if (container.Interactable[index] != null)
						current.Set(() => key, container.Interactable[index], _dragItem);
					else
						current.UnsetDescription();
				}

				++i;
			}
		}

		private static void Refresh(Cell cell, UIDragItemCell widget)
		{
			// Drag is blocked and the fill shown only while progress runs; at 0.25 progress both
			// fills are 0.75.
			widget.SetDragForbidden(cell.HasProgress && cell.Progress < 1f);
			widget.Border.enabled = cell.HasProgress && cell.Progress < 1;
			widget.Border.fillAmount = 1 - cell.Progress;
			widget.Overlay.enabled = cell.HasProgress && cell.Progress < 1;
			widget.Overlay.fillAmount = 1 - cell.Progress;
		}

		protected virtual string Format(long time)
		{
			// 3725 seconds gives "1h", 125 gives "2m", 45 gives "45s"; only the largest unit is
			// shown.
			int seconds = (int)time % 60, minutes = (int)time / 60, hours = minutes / 60;
            
			if (hours > 0) return $"{hours}h";
			if (minutes > 0) return $"{minutes}m";
			if (seconds >= 0) return $"{seconds}s";

			return "...";
		}
		
		/// <summary>
		/// Requires that ContainerRegister has added the storage's Name, or the dictionary lookup
		/// throws.
		/// </summary>
		public virtual void ContainerListen(Action<int, IStorage> onClick, Action<int, IStorage> onDrag, IStorage storage)
		{
			if (storage == null) return;

			var storageCells = storage.Cells;
			var cells = new UIDragItemCell[storage.Cells.Length];
			var interactable = new IInteractableComponent[storage.Cells.Length];

			for (int i = 0; i < storage.Cells.Length; i++)
			{
				// Slots at or beyond Count get no widget and stay null in the arrays.
				if (i < storage.Count)
				{
					var index = i;

					var cell = storageCells[i].Index;
					var key = $"{storage.Name}_Cell_{cell}";
					var drag = _di.InstantiatePrefab(_containers[storage.Name].CellPrefab, _containers[storage.Name].CellsGrid.Container)
								  .GetComponent<UIDragItemCell>();
					var component = drag.gameObject.GetComponent<IInteractableComponent>();

					// Returns the key captured for this cell, so each widget keeps its own
					// description key.
					string Format() => key;
				
					// A click tells the cell's place in the storage (a storage joined of others keeps their cells' own indexes).
					drag.Listen(Format, component, _dragItem, () => onClick(index, storage), () => onDrag(index, storage));
					
					cells[i] = drag;
					interactable[i] = component;
				}
			}

			_containers[storage.Name].Cells = cells;
			_containers[storage.Name].Interactable = interactable;

			Refresh(storage);
		}

		public virtual void ContainerUnlisten(IStorage storage)
		{
			if (storage == null) return;
            
			Container container = GetConteiner(storage.Name);

			if (container != null)
			{
				UIDragItemCell[] cells = container.Cells;

				// Null entries, which ContainerListen leaves past Count, are skipped.
				if (cells != null)
					foreach (var cell in cells)
					{
						if (cell == null)
							continue;
						cell.Unlisten();
						_di.QueueForDeletion(cell.gameObject);
					}

				container.Cells = null;
				container.Interactable = null;
			}
		}
		
		protected Container GetConteiner(string uid)
		{
			foreach (var c in _containers)
			{
				if (c.Key == uid)
				{
					return c.Value;
				}
			}

			return null;
		}

		/// <summary>
		/// The panel's action (cook) button, where it has one.
		/// </summary>
		[SerializeField] protected GameObject _actionButton;

		/// <summary>
		/// The storage views also by their place: the i-th registered.
		/// </summary>
		protected class ContainerViews : Dictionary<string, Container>
		{
			public Container this[int index] => System.Linq.Enumerable.ElementAt(Values, index);
		}

		/// <summary>
		/// Screens laid out by slot (the bonfire's): the station's name, its recipe, hint, item
		/// suggester and upgrade tree, its buttons, the cells of its slots, the thing database and
		/// the station record the slots follow.
		/// </summary>
		[SerializeField] protected Text _name;
		[SerializeField] protected UIRecipeName _recipeName;
		[SerializeField] protected Image _recipeResultIcon;
		[SerializeField] protected Text _costBuyCells;
		[SerializeField] protected UIHintDisplay _hintDisplay;
		[SerializeField] protected UIItemSuggester _itemSuggester;
		[SerializeField] protected UIUpgradesPanel _upgradesPanel;
		[SerializeField] protected UICountdown _countdown;
		[SerializeField] protected UISimpleButton _buttonLevelBack, _buttonBack, _continueContainer, _buttonContinue, _buyContainer, _buttonBuy, _buttonSpeedUp, _blockSlotButton;
		[SerializeField] protected UIDragItemCell[] _items;
		[Inject] protected Things.Models.Items _itemDB;
		protected bool _compatible, _firstBuy;

		public class StationRecord
		{
			public int storage1Lvl, inputStorageLvl;
			public string storage2Text, jobText;
		}

		protected class PanelData
		{
			public StationRecord station = new StationRecord();
		}

		protected readonly PanelData _data = new PanelData();

		/// <summary>
		/// Screens of cells opened by video (the gift tree, the collector): their cells, the marks
		/// on them, which cells hold a gift and how many are open, the dublons given, what the
		/// screen hears, its storage and its container. A cell opened is marked as holding its gift,
		/// at once or after its button's animation.
		/// </summary>
		[SerializeField] protected UIDragItemCell[] _cellBeh = new UIDragItemCell[0];
		protected readonly Interactables interactableManager = new Interactables();
		protected readonly GiftsBinder _giftsBinder = new GiftsBinder();
		protected readonly DublonsBinder _dublonsBinder = new DublonsBinder();
		protected int _fullCount;
		protected Predicate<Cell> Predicate;
		protected Action onCollect;
		protected Action<int> onOpenCell;
		protected UIDragItem dragItem;
		protected IStorage _storage => Storage;
		protected DiContainer container => _di;

		protected class Interactables
		{
			public InteractableInterface.InteractableManager.Interactable GetInteractable(InteractableInterface.Controllers.InteractableType type) =>
				InteractableInterface.InteractableManager.GetInteractable(type);
		}

		protected class GiftsBinder
		{
			public readonly bool[] haveGifts = new bool[6];
		}

		protected class DublonsBinder
		{
			public int count;
		}

		protected void DeactivateNow(int index) => _giftsBinder.haveGifts[index] = true;

		protected void ScheduleDeactivation(int index) => DG.Tweening.DOVirtual.DelayedCall(0.5f, () => DeactivateNow(index));
	}
}
