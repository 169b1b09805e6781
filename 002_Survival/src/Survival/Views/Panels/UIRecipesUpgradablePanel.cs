/*
 * Shows a station's upgradable recipes as slots and reports the list index of a chosen slot, or of
 * one whose level is too low. SetRecipes replaces the slots, keeping only recipes whose result
 * carries a RECIPE_INDEX entry. Listen then binds the slot buttons and interactables, so it must
 * come after SetRecipes. Select, SelectAndFlash and ShowText each deselect every slot before
 * selecting one and recording it as current. SelectAndFlash also clears every blink and makes the
 * chosen slot flash and blink.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Gui.Abstractions;
using Acme.Localization.Controllers;
using Survival.Models;
using Survival.Widgets;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Views.Panels
{
    public class UIRecipesUpgradablePanel : AbstractPanel
    {
        [SerializeField] private Scrollbar _scroll;
        [SerializeField] private UIRecipeUpgradableSlot _recipePrefab;
        [SerializeField] private Transform _recipesContainer;

        [Inject] private LocalizationManager _localization;
        [Inject] private DiContainer _container;

        private int _previous;
        private Action<int> _onSelect;
        private Action<int> _onLowLevel;

        private int _indexCurrent;
        private readonly List<UIRecipeUpgradableSlot> _recipes = new List<UIRecipeUpgradableSlot>();
        private readonly List<InteractableInterface.StandartView.InteractableComponent> _interactables = new List<InteractableInterface.StandartView.InteractableComponent>();
        private readonly int _show;

        public void Listen(Action<int> onSelect, Action<int> onLowLevel)
        {
            _onSelect = onSelect;
            _onLowLevel = onLowLevel;

            int i = 0;
            foreach (UIRecipeUpgradableSlot recipe in _recipes)
            {
                int j = i;
                // Selection uses the onSelect argument captured here, while the low-level lambda
                // reads the _onLowLevel field when it fires.
                recipe.Listen(() => onSelect(j), () => _onLowLevel(j));
                InteractableInterface.StandartView.InteractableComponent iface = recipe.gameObject.GetComponent<InteractableInterface.StandartView.InteractableComponent>();
                _interactables.Add(iface);
                iface.Listen(eventConfig => { onSelect(j); });
                ++i;
            }

            OnEnable();
        }

        public override void Unlisten()
        {
            foreach (UIRecipeUpgradableSlot recipe in _recipes)
            {
                recipe.Unlisten();
                _container.QueueForDeletion(recipe.gameObject);
            }

            foreach (InteractableInterface.StandartView.InteractableComponent interactable in _interactables)
            {
                interactable.Unlisten();
            }

            _previous = _indexCurrent;

            _recipes.Clear();
            _interactables.Clear();

            OnDisable();
        }

        public void SetRecipes(Survival.Models.StationInstance instance, List<StationRecipe> recipes, string selectRecept)
        {
            // Old slots are removed first, so each call leaves only the new list. recipes must not
            // be null, since it is enumerated directly.
            Unlisten();

            if (_container != null)
            {
                foreach (StationRecipe recipe in recipes)
                {
                    UIRecipeUpgradableSlot project = _container.InstantiatePrefab(_recipePrefab, _recipesContainer)
                                                               .GetComponent<UIRecipeUpgradableSlot>();
                    // FirstOrDefault yields null when no entry has that key. If the key appears
                    // more than once, the first entry wins.
                    LongEntry f = recipe.Result.Longs.FirstOrDefault(d => d.Key == "RECIPE_INDEX");

                    if (f != null)
                    {
                        // The slot gets the localized name, the instance's entry for the recipe
                        // key and the index value cast from long to int.
                        project.Set(_localization.Localize($"{recipe.Key}_name"), instance[recipe.Key], (int)f.Value, null, null);
                        _recipes.Add(project);
                    }
                    else
                    {
                        // A skipped recipe leaves no slot, so later indexes count only the kept
                        // recipes. With three recipes where the second has no entry, the third is
                        // reported as 1.
                        _container.QueueForDeletion(project.gameObject);
                    }
                }
            }

            OnEnable();
        }

        public void Reset()
        {
            foreach (UIRecipeUpgradableSlot recipe in _recipes)
            {
                recipe.Deselect();
            }
        }

        public void Select(int index)
        {
            foreach (UIRecipeUpgradableSlot recipe in _recipes)
            {
                recipe.Deselect();
            }

            // An index outside the list throws from the List indexer, after every slot has already
            // been deselected.
            _recipes[index].Select();

            _indexCurrent = index;
        }

        private void DeFlashAll()
        {
            foreach (UIRecipeUpgradableSlot recipeUpgradableSlot in _recipes)
            {
                recipeUpgradableSlot.Blink(false);
            }
        }
        
        public void SelectAndFlash(int index)
        {
            UIRecipeUpgradableSlot flonded = null;

            foreach (UIRecipeUpgradableSlot recipe in _recipes)
            {
                recipe.Deselect();
            }
            _recipes[index].Select();
            _indexCurrent = index;

            // All blinks are cleared so that only the chosen slot blinks afterwards.
            DeFlashAll();
            _previous = index;

            flonded = _recipes[index];

            flonded.Flash();
            flonded.Blink(true);
        }

        public void Deselect()
        {
            foreach (UIRecipeUpgradableSlot recipe in _recipes)
            {
                recipe.Deselect();
            }
        }
        
        public void ShowText(int index)
        {
            foreach (UIRecipeUpgradableSlot recipe in _recipes)
            {
                recipe.Deselect();
            }

            // These are the same steps as Select, including the throw for an index outside the
            // list.
            _recipes[index].Select();

            _indexCurrent = index;
        }

        /// <summary>
        /// The recipe list itself: shows the recipes (none selected), is emptied, selects one by its
        /// place (none for -1).
        /// </summary>
        public UIRecipesUpgradablePanel ReceptView => this;

        public void Show(IEnumerable<StationRecipe> recipes, int level, string name, string category) =>
            SetRecipes(null, recipes.ToList(), null);

        public void Init() => Unlisten();

        public void SelectRecept(int index)
        {
            // A negative index clears the selection. Any other index goes to Select, which throws
            // if it is past the end.
            if (index < 0)
                Deselect();
            else
                Select(index);
        }
    }
}
