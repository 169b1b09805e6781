/*
 * Shows a scrollable list of recipe slots built from Recipe data and reports the index of a
 * pressed slot to one selection callback. SetRecipes clears the old list and instantiates a slot
 * per recipe. Listen then binds each slot and its interactable component, so Listen must follow
 * SetRecipes. FocusElement flashes a slot, remembers it as the previous one and starts a coroutine
 * that scrolls toward it. Select stops that coroutine and clears the previous slot's blink before
 * reporting. A crafting flag can lock the scrollbar.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Acme.Localization.Controllers;
using Survival.Widgets;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Views.Panels
{
    public class UIRecipesPanel : AbstractPanel
    {
        [SerializeField] private UIController.ScrollToObject _scrollToObject;
        [SerializeField] private Scrollbar _scroll;
        [SerializeField] private UIRecipeSlot _recipePrefab;
        [SerializeField] private Transform _recipesContainer;
        
        [Inject] private LocalizationManager _localization;
        [Inject] private DiContainer _container;
        
        private Action<int> _onSelect;

        private int _indexCurrent;
        private readonly List<UIRecipeSlot> _recipes = new List<UIRecipeSlot>();
        private readonly List<InteractableInterface.StandartView.InteractableComponent> _interactables = new List<InteractableInterface.StandartView.InteractableComponent>();

        private int _previous = 0;
        private Coroutine _focusRoutine;

        public void Listen(Action<int> onSelect)
        {
            _onSelect = onSelect;

            int i = 0;
            foreach (UIRecipeSlot recipe in _recipes)
            {
                // Each slot gets its own copy of the index, so it reports its place in the list
                // rather than the final loop value.
                int j = i;
                recipe.Listen(() => InvokeSelect(j));
                InteractableInterface.StandartView.InteractableComponent iface = recipe.gameObject.GetComponent<InteractableInterface.StandartView.InteractableComponent>();
                _interactables.Add(iface);
                iface.OnPress += eventConfig => { InvokeSelect(j); };
                ++i;
            }

            OnEnable();
        }

        public override void Unlisten()
        {
            foreach (UIRecipeSlot recipe in _recipes)
            {
                recipe.Unlisten();
                _container.QueueForDeletion(recipe.gameObject);
            }

            foreach (InteractableInterface.StandartView.InteractableComponent interactable in _interactables)
            {
                interactable.Unlisten();
            }
            
            // The current index is kept so the next Select or FocusElement can clear the blink at
            // that position.
            _previous = _indexCurrent;
            
            _recipes.Clear();
            _interactables.Clear();
            
            OnDisable();
        }

        private void SetCurrent(int index)
        {
            _previous = _indexCurrent;
            _indexCurrent = index;
        }

        public void SetRecipes(IEnumerable<Recipe> recipes)
        {
            Unlisten();

            // With no container or no recipes the list stays empty, yet OnEnable still runs.
            if (_container != null && recipes != null)
            {
                foreach (Recipe recipe in recipes)
                {
                    UIRecipeSlot project = _container.InstantiatePrefab(_recipePrefab, _recipesContainer)
                                                     .GetComponent<UIRecipeSlot>();

                    // Order is shifted to a zero-based place, so order 1 is passed as 0.
                    project.Set(_localization.Localize($"{recipe.Uid}_name"), recipe.Order - 1);
                    this._recipes.Add(project);
                }
            }

            OnEnable();
        }

        public void Reset()
        {
            foreach (UIRecipeSlot recipe in _recipes)
            {
                recipe.Deselect();
            }
        }

        public void Select(int index)
        {
            if (_focusRoutine != null)
                StopCoroutine(_focusRoutine);
            
            // Only the upper bound is checked. A remembered index past a shorter list, such as 5
            // with 3 slots, is skipped.
            if (_previous < _recipes.Count)
                _recipes[_previous].Blink(false);
            
            // Select marks no slot itself. It stops the focus routine, clears the old blink and
            // forwards the index.
            InvokeSelect(index);
        }

        public void Deselect()
        {
            foreach (UIRecipeSlot recipe in _recipes)
            {
                recipe.Deselect();
            }
        }

        private void InvokeSelect(int index)
        {
            if (_onSelect != null)
                _onSelect(index);
        }

        public void FocusElement(int index)
        {
            if (index >= 0 && index < _recipes.Count)
            {
                if (_previous < _recipes.Count)
                    _recipes[_previous].Blink(false);

                _recipes[index].Flash();
                _recipes[index].Blink(true);
                _previous = index;
            }
            
            if (_focusRoutine != null)
                StopCoroutine(_focusRoutine);

            // The coroutine restarts even for an index out of range, and in that case it ends at
            // once.
            _focusRoutine = StartCoroutine(FocusOnElement(index));
        }

        private System.Collections.IEnumerator FocusOnElement(int index)
        {
            if (index < 0 || index >= _recipes.Count)
                yield break;

            UIRecipeSlot recipe = _recipes[index];

            if (_scrollToObject.TargetPanel != null && _scrollToObject.Focused >= 0)
            {
                // The integer part is computed first, then divided as a float. With Focused 10 and
                // 10 slots, index 0 gives 20/20 = 1 and index 5 gives 15/20 = 0.75, so higher
                // indexes give lower values.
                _scroll.value = (_scrollToObject.Focused - (index - _recipes.Count)) / (_scrollToObject.Focused * 2f);
            }
                
            // The routine waits a frame at a time until the slot reports Finished, then flashes it
            // and sets it blinking again.
            while (!recipe.Finished)
                yield return null;

            recipe.Flash();
            recipe.Blink(true);
        }

        /// <summary>
        /// The slots the panel's list holds, numbered by their place as it is made.
        /// </summary>
        public Survival.Interfaces.IUICraftingController[] Slots => _recipesContainer.GetComponentsInChildren<UIRecipeSlot>(true);

        public void Create()
        {
            var slots = _recipesContainer.GetComponentsInChildren<UIRecipeSlot>(true);
            for (var i = 0; i < slots.Length; i++)
                slots[i].Listen(i, null);
            Show();
        }

        public void Delete() => Hide();

        /// <summary>
        /// While something is crafted the list stands still.
        /// </summary>
        public void Listen(Observer.Interfaces.IObserverLite<bool> isCrafting) => isCrafting.Update += OnCrafting;

        /// <summary>
        /// The same method group is removed, which matches the delegate added by Listen.
        /// </summary>
        public void Unlisten(Observer.Interfaces.IObserverLite<bool> isCrafting) => isCrafting.Update -= OnCrafting;

        private void OnCrafting(bool crafting) => _scroll.interactable = !crafting;
    }
}
