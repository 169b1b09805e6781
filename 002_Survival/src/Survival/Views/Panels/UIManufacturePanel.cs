/*
 * Drives a crafting station screen that switches between a grid of recipe cells and a station view
 * with a timer, a progress slider and input and output item grids. Listen must come first. It
 * stores the backpack storage, the recipes and the selection callback that OpenRecipiesPanel and
 * Refresh read, then wires the base panel's take-all and speed-up buttons. Fill swaps in the
 * manufacture storage and redraws the item cells and then the recipe cells. Nested wrapper types
 * let callers set the button and selection handlers through properties.
 */
using System;
using Containers;
using Survival.Models;
using Survival.Widgets;
using Survival.Widgets.UI.Cells_Controllers;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Views.Panels
{
	public class UIManufacturePanel : UIStationAbstractPanel
	{
		[Header("Manufacture panel")]
		[SerializeField] private GameObject _recipiesPanel;
		[SerializeField] private GameObject _stationPanel;

		[Header("Main Panel")]
		[SerializeField] private GameObject _recieptIcon;
		[SerializeField] private UIDragItemCell _cellOutputPrefab;
		[SerializeField] private UIDragContainerDisplay _gridOutput;
		[SerializeField] private GridLayoutGroup _gridReciepts;
		[SerializeField] private ScrollRect _dragScroll;
		
		private UIRecipieCell[] _stationRecipies;
		private string _currentRecipies;
		
		[Header("Station Work")]
		[SerializeField] private Survival.Widgets.UI.Button.UISimpleButton _reciepts;
		[SerializeField] private Text _timer;
		[SerializeField] private Slider _progress;
		
		[Inject] private DiContainer _container;
		
		public bool RecipieWindowOpen
		{
			get {  return _recipiesPanel != null && _recipiesPanel.activeSelf; }
		}

		private IStorage _backpackStorage;
		private Survival.Models.StationRecipe[] _recipies;
		private Action<int> _onRecieptSelect;
		
		public void Listen(IStorage backpackStorage, Survival.Models.StationRecipe[] recipies, Action onRecipes, Action onSpeedUp, Action onCollect, Action<int> onRecieptSelect, UIDragItem dragItem)
		{
			_backpackStorage = backpackStorage;
			_recipies = recipies;
			_onRecieptSelect = onRecieptSelect;
			
			_dragItem = dragItem;
			
			// This runs after _dragItem is stored, so the cells are redrawn with it. When the
			// input grid is set, Refresh reads Storage's name, so Storage must already be set.
			Refresh(Storage);
			
			
			Listen(onCollect, dragItem, onSpeedUp);
			
			_reciepts.Listen(onRecipes);
		}

		public override void ContainerRegister()
		{
			if (_backpackStorage != null)
			{
				Container container = new Container() {CellsGrid = _gridOutput, CellPrefab = _cellOutputPrefab};

				// Dictionary.Add throws on a key already present. So this runs once per panel, and
				// the backpack and station storages need different names. The backpack uses the
				// output grid and prefab, and the station storage uses the input ones.
				_containers.Add(_backpackStorage.Name, container);
			}
			
			if (Storage != null)
			{
				Container container = new Container() {CellsGrid = _gridInput, CellPrefab = _cellInputPrefab};

				_containers.Add(Storage.Name, container);
			}
		}

		public override void Unlisten()
		{
			UnlistenRecipies();
			// The base Unlisten is not called here. This override removes the recipe cells and
			// then calls OnDisable.
			OnDisable();
		}

		private void UnlistenRecipies()
		{
			if (_stationRecipies != null)
				for (int i = 0; i < _stationRecipies.Length; i++)
				{
					_stationRecipies[i].Unlisten();
					_container.QueueForDeletion(_stationRecipies[i].gameObject);
				}
			
			_stationRecipies = null;
		}

		public void OpenRecipiesPanel()
		{
			if (_recipiesPanel != null)
				_recipiesPanel.SetActive(true);
			
			if (_stationPanel != null)
				_stationPanel.SetActive(false);

			// Cells are rebuilt when none exist or when their count differs from the recipe count.
			// With equal counts the old cells stay, and Refresh rebinds them.
			if (_stationRecipies == null || _recipies.Length != _stationRecipies.Length)
			{
				UnlistenRecipies();
				_stationRecipies = new UIRecipieCell[0];
				
				for (int i = 0; i < _recipies.Length; i++)
				{
					var recipe = _recipies[i];
					GameObject newRecipe = _container.InstantiatePrefab(_recieptIcon, _gridReciepts.transform);
					newRecipe.SetActive(true);
					// Each pass takes its own copy of the index. Without it, every lambda would
					// share the loop variable: with three recipes, every cell would pass 3 instead
					// of 0, 1 or 2.
					int j = i;
					
					UIRecipieCell uiCell = newRecipe.GetComponent<UIRecipieCell>();
					Array.Resize(ref _stationRecipies, _stationRecipies.Length + 1);
					_stationRecipies[_stationRecipies.Length - 1] = uiCell;

					// The lambda reads the field at click time, so a handler set later through
					// RecieptsButtons applies to cells already built.
					uiCell.Set(recipe, () => _onRecieptSelect(j));
				}
			}
		}

		public void Refresh()
		{
			if (_stationRecipies != null)
				for (var i = 0; i < _stationRecipies.Length; i++)
				{
					// Cells and recipes are paired by position, so _recipies must hold at least as
					// many entries as there are cells.
					var recipe = _recipies[i];
					
					// A cell is selected when its recipe Key equals the current key. With no
					// current key, every cell is deselected.
					if (_currentRecipies != null && _currentRecipies.Equals(recipe.Key))
						_stationRecipies[i].Select();
					else
						_stationRecipies[i].Deselect();
					
					_stationRecipies[i].RefreshLocked();
					
					UIRecipieCell uiCell = _stationRecipies[i];
					
					// Unlisten comes before Set, so the cell is rebound with a fresh index closure
					// for the recipe now at its position.
					uiCell.Unlisten();
					
					int j = i;
					uiCell.Set(recipe, () => _onRecieptSelect(j));
				}
		}

		public override void OpenCraftWindow(Survival.Models.StationRecipe reciept)
		{
			if (_recipiesPanel != null)
				_recipiesPanel.SetActive(false);
			
			if (_stationPanel != null)
				_stationPanel.SetActive(true);
		}

		public void Set(long time, float progress)
		{
			// Format shows only the largest unit. 3700 seconds gives 61 minutes and 1 hour, so
			// "1h"; 125 gives "2m"; 45 gives "45s".
			_timer.text = Format(time);
			_progress.value = progress;
		}

		public void HideRecipiesButton()
		{
			_reciepts.gameObject.SetActive(false);
			_takeAll.gameObject.SetActive(false);
		}

		public void ShowRecipiesButton()
		{
			_reciepts.gameObject.SetActive(true);
			
			// After SetActive(true), activeSelf is true, so the recipes panel opens every time.
			// Listen must have run first.
			if(_reciepts.gameObject.activeSelf)
				OpenRecipiesPanel();
			
			_takeAll.gameObject.SetActive(true);
		}

		/// <summary>
		/// The panel shown or not; its take (collect) button, its speed-up (cook) and recipes buttons, its
		/// recipes' selection, the drop on its input, its jobs, and its storages and characteristics filled.
		/// </summary>
		public void SetActive(bool active) => gameObject.SetActive(active);

		public Survival.Widgets.UI.Button.UISimpleButton Take => _takeAll;

		public Click Collect => new Click(_takeAll);

		public Click Cook => new Click(_speedUp);

		public Click Recipes => new Click(_reciepts);

		/// <summary>
		/// The wrapper reads and writes the panel's selection callback, which every recipe cell
		/// calls at click time.
		/// </summary>
		public Select RecieptsButtons => new Select(this);

		public readonly DropArea Drop = new DropArea();

		public readonly Work View = new Work();

		public void Fill(System.Collections.Generic.Dictionary<StorageUser.Type, Containers.Controllers.CellContainer> containers, object hints, System.Collections.Generic.Dictionary<string, float> characteristics)
		{
			// The storage found is shared by the drop area and the panel. With no manufacture
			// entry, Storage keeps its earlier value.
			if (containers.TryGetValue(StorageUser.Type.Manufacture, out var container))
				Drop.Storage = Storage = container;
			Refresh(Storage);
			Refresh();
		}

		public class Click
		{
			private readonly Survival.Widgets.UI.Button.UISimpleButton _button;

			public Click(Survival.Widgets.UI.Button.UISimpleButton button) => _button = button;

			public Action OnClick { set => _button.Listen(value); }
		}

		public class Select
		{
			private readonly UIManufacturePanel _panel;

			public Select(UIManufacturePanel panel) => _panel = panel;

			public Action<int> OnSelect { get => _panel._onRecieptSelect; set => _panel._onRecieptSelect = value; }
		}

		public class DropArea
		{
			public Func<Survival.Controllers.SelectionManager.PutFilterData, bool> OnDrop;
			public Func<Containers.Models.Cell, int, Containers.Controllers.CellContainer, bool> OnFilter;
			public IStorage Storage;

			/// <summary>
			/// A new controller is made on each get, and null is returned while no storage is set.
			/// </summary>
			public SmartCellsController Empty => Storage == null ? null : new SmartCellsController(Storage);
		}

		public class Work
		{
			public readonly System.Collections.Generic.List<Component> Jobs = new System.Collections.Generic.List<Component>();
		}
	}
}
