/*
 * Shows the player's studied recipes as a list of slot prefabs, with a tab switch group above
 * them. Listen stores the selection callback and forwards tab changes as a type string. Refresh
 * sorts the recipes by Order and grows or shrinks the slot pool to the same count. SetRecipes then
 * binds each slot and wires its button to report that slot's index. Select and SelectAndFlash
 * highlight one slot, scroll it into view and unhighlight the slot kept in _previous. Unlisten
 * detaches the slots, ends any drags and hides the switches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Gui.Abstractions;
using Acme.Localization.Controllers;
using DefaultNamespace;
using InteractableInterface.StandartView;
using Other;
using Save.Models;
using Spreadsheets.Time;
using Survival.Controllers;
using Survival.UIController;
using Survival.Signals;
using Survival.Widgets;
using Survival.Widgets.UI.Button;
using Things.Models;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Zenject;
using TimeSpan = System.TimeSpan;
using Object = UnityEngine.Object;

namespace Survival.Views.UIPanels
{


    public class UICraftRecipesStudiedPanel : AbstractPanel
    {
        [SerializeField]
        private ScrollToObject _scroll;
		[SerializeField]
		private UICraftRecipeStudiedSlot _recipePrefab;
		[SerializeField]
		private Transform _recipesContainer;
		[SerializeField]
		private UITabSwitchGroup _switchGroup;
		
		[Inject]
        private LocalizationManager _localization;
		[Inject]
        private DiContainer _di;
		[Inject]
		private NewBuildProxyHelper _builder;
		[Inject]
		private RedMarkManager _redMarkManager;
		[Inject]
		private BaseTimeProvider _timeProvider;
		[Inject]
		private TabSwitchNow _tabSwitchNow;

		/// <summary>
		/// Index of the last highlighted slot; it starts at 0 and is checked against the slot count
		/// before use in Select and Deselect.
		/// </summary>
		private int _previous;
		private Action<int> _onSelect;

		private readonly int SHOW = Animator.StringToHash("Show");

		/// <summary>
		/// Each slot's InteractableComponent is added here by SetRecipe so that Unlisten can turn
		/// off its dragging.
		/// </summary>
		private readonly List<InteractableComponent> _interactables = new List<InteractableComponent>();
		private readonly List<UICraftRecipeStudiedSlot> _recipeSlots = new List<UICraftRecipeStudiedSlot>();
		
		#region Listen

		public void Listen(Action<int> onSelect, Action<string> onSwitch)
		{
			_onSelect = onSelect;
			_switchGroup.Switcher.OnChangeType += onSwitch;
			
			_switchGroup.Listen();
		}
		
		public override void Unlisten()
		{
			for(int i = 0; i < _recipeSlots.Count; i++){
				_recipeSlots[i].Unlisten();
			}

			foreach (var component in _interactables)
			{
				component.DragOff();
				component.IsMoving = false;
			}
			
			_onSelect = null;
			_switchGroup.Unlisten();
			HideSwitchGroup();
		}

		public void Refresh(List<Recipe> recipes, PlayerJson player)
		{
			_switchGroup.OnStudied(player);
			
			// Sorting a copy leaves the caller's list in its original order.
			var recipesList = new List<Recipe>(recipes);
			recipesList.Sort((a, b) => a.Order.CompareTo(b.Order));

			// Slots are added or removed from the end until their count matches the recipe count.
			int coutSlots = _recipeSlots.Count - recipesList.Count;
			// Example: 3 slots and 5 recipes give -2, so two slots are created; 5 slots and 3
			// recipes give 2, so the last two are destroyed.
			if(coutSlots <= 0){
				int cacheCoutSlots = Mathf.Abs(coutSlots);
				for(int i = 0; i < cacheCoutSlots; i++){
					// Instantiating through the Zenject container fills the new slot's injected
					// fields.
					_recipeSlots.Add(_di.InstantiatePrefab(_recipePrefab, _recipesContainer).GetComponent<UICraftRecipeStudiedSlot>());	
				}
			} else {
				for(int i = 0; i < Mathf.Abs(coutSlots); i++){
					// The slot is unhooked before its GameObject is destroyed and its entry
					// removed.
					_recipeSlots[_recipeSlots.Count - 1].Unlisten();
					Object.Destroy(_recipeSlots[_recipeSlots.Count - 1].gameObject);
					_recipeSlots.RemoveAt(_recipeSlots.Count - 1);
				}
			}

			SetRecipes(recipesList, player);
		}

		public void SwitchGroup(string type, bool isScroll = false)
		{
			_switchGroup.ChangeType(type, isScroll);
		}
		
		public void HideSwitchGroup()
		{
			_switchGroup.HideSwitches();
		}

		public void SetSwitchVisible(string type, bool active)
		{
			foreach (var switcher in _switchGroup.Switcher.Switchers)
			{
				if(switcher.Uid != type) continue;
				
				_switchGroup.SetActive(switcher, active);
			}
		}

		public void SetRecipes(List<Recipe> recipes, PlayerJson player)
		{
			
			for (int i = 0; i < _recipeSlots.Count; i++)
			{
				// SetRecipes is public, so the slots may outnumber the recipes; extra slots get
				// null and stay unbound.
				var recipe = recipes.Count > i
					? recipes[i]
					: null;
				
				// The copy gives each button's lambda its own index rather than the loop variable.
				int index = i;

				SetRecipe(index, recipe, player);
				
				var buttonComp = _recipeSlots[index].GetComponentInChildren<UnityEngine.UI.Button>();
				
				// Clearing first keeps repeated SetRecipes calls from stacking click handlers.
				buttonComp.onClick.RemoveAllListeners();
				
				buttonComp.onClick.AddListener(()=> { _onSelect?.Invoke(index); });
			}
		}
		
		private void SetRecipe(int index, Recipe recipe, PlayerJson player)
		{
			var interactable = _recipeSlots[index].GetComponent<InteractableComponent>();

			_interactables.Add(interactable);

			var isActive = recipe != null;
			
			// The GameObject is named after the recipe's first ingredient, which must exist, or
			// "NUll" for an empty slot.
			interactable.gameObject.name = "Slot" + "." + (recipe == null ? "NUll" : recipe.Ingredients.First().Uid);

			if (!isActive) return;

			// TempId is the recipe's position in the player's recipe list, or -1 if the recipe is
			// not there.
			interactable.TempId = player.RecipeUids.FindIndex(r => r == recipe.Uid);
			
			_recipeSlots[index].Listen(recipe, player);
		}
		

		public void Select(int index)
		{
			// With no slots nothing is highlighted or scrolled; otherwise the index must be in
			// range.
			var unboxed		= _recipeSlots == null || _recipeSlots.Count == 0 ? null : _recipeSlots[index];
			unboxed        ?.SwitchButtonState(true);

			if (unboxed != null) _scroll.SetScrollPosition((unboxed as Component).GetComponent<RectTransform>());
			
			// The bound check skips unhighlighting when the list has shrunk below the old index.
			if(_previous != index && _previous < _recipeSlots.Count) _recipeSlots[_previous].SwitchButtonState(false);
			
			_previous = index;
		}

		public void SelectAndFlash(int index)
		{
			var unboxed		= _recipeSlots == null || _recipeSlots.Count == 0 ? null : _recipeSlots[index];
			// The second true asks the slot to flash as well as highlight.
			unboxed        ?.SwitchButtonState(true, true);

			_scroll.SetScrollPosition((unboxed as Component).GetComponent<RectTransform>());

			if (_previous != index) _recipeSlots[_previous].SwitchButtonState(false);
			
			_previous = index;
		}

		public void Deselect()
		{
			// Nothing is unhighlighted when there are no slots or _previous no longer points at a
			// slot.
			if(_recipeSlots.Count == 0 || _recipeSlots.Count <= _previous) return;
			
			_recipeSlots[_previous].SwitchButtonState(false);
		}
		
		public void ShowText(int index)
		{
			// Passes the hashed "Show" trigger to the slot.
			_recipeSlots[index].ShowText(SHOW);
		}
		#endregion
    }
	
}
