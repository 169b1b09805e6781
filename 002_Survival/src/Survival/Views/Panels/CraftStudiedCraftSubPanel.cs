/*
 * Shows a recipe's craft section. It fills one slot per ingredient with the required count and the
 * count held in the container, shows or hides the "already have" note, and shows one of two craft
 * buttons depending on whether the craft can go ahead. SetCraft hides both buttons before anything
 * else, so a null recipe leaves neither button visible. Disabling the object closes the result
 * hint.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Things.Models;
using Containers.Controllers;
using Survival.Widgets;

namespace Survival.Views.Panels
{
    public class CraftStudiedCraftSubPanel : MonoBehaviour
    {
        [SerializeField] private UISelectorButton _buttonCraftEnabled;
        [SerializeField] private UISimpleButton _buttonCraftDisbaled;
        [SerializeField] private Text _alreadyHave;
        [SerializeField] private UIUpgradableResultSlot[] _slots;
        [SerializeField] private GameObject _header;
        [SerializeField] private UIHintSlot _result;

        public void Listen(Action onCraft)
        {
            _buttonCraftEnabled.Listen(onCraft);
            // Both buttons forward to the same callback, so a press on the disabled-looking button
            // still calls onCraft; the handler has to check the craft conditions itself.
            _buttonCraftDisbaled.Listen(onCraft);
        }
        
        public void Unlisten()
        {
            _buttonCraftEnabled.Unlisten();
            _buttonCraftDisbaled.Unlisten();
        }

        /// <summary>
        /// Closing the result hint here stops it from staying open after the panel is hidden, for
        /// example when UICraftShowRecipePanel.SetBlockText deactivates this object.
        /// </summary>
        private void OnDisable()
        {
            _result.Close();
        }

        public void ShowHint(int count, string icon, string name)
        {
            _result.Show(count, icon, name);
        }

        /// <summary>
        /// Slots are matched to ingredients by index, so _slots needs at least as many entries as
        /// recipe.Ingredients; slots beyond that count keep their old content. For example, if 3
        /// wood are needed and the container holds 2, the slot shows 3 and 2, hasAllIngredients
        /// turns false, and the disabled button appears unless freeCraft is true.
        /// </summary>
        public void SetCraft(Recipe recipe, StackContainer container, bool alreadyHave, bool freeCraft = false)
        {
            _buttonCraftEnabled.gameObject.SetActive(false);
            _buttonCraftDisbaled.gameObject.SetActive(false);
            // A null recipe hides the note and leaves the ingredient slots untouched.
            if (recipe == null)
            {
                _alreadyHave.gameObject.SetActive(false);
                return;
            }
            
            _alreadyHave.gameObject.SetActive(alreadyHave);
            
            // Starts true for free crafts. Otherwise it becomes true only when every ingredient is
            // present in the required count.
            bool buttonEnabled = freeCraft;
            bool hasAllIngredients = true;
            for (var i = 0; i < recipe.Ingredients.Length; i++)
            {
                _slots[i].Show(recipe.Ingredients[i].Thing.Name, recipe.Ingredients[i].Count, container.Count(recipe.Ingredients[i].Thing));

                if (!container.IsContainsCount(recipe.Ingredients[i].Thing, recipe.Ingredients[i].Count))
                {
                    hasAllIngredients = false;
                }
            }
            
            // The enabled button is shown for free crafts or when all ingredients are present.
            buttonEnabled = buttonEnabled || hasAllIngredients;

            _buttonCraftEnabled.gameObject.SetActive(buttonEnabled);
            _buttonCraftDisbaled.gameObject.SetActive(!buttonEnabled);
        }
        
        public void FocusOnButton(bool focus)
        {
            _buttonCraftEnabled.Focus(focus);
            _buttonCraftDisbaled.Focus(focus);
        }
        
        public void DeactivateButton()
        {
            _buttonCraftEnabled.gameObject.SetActive(false);
            _buttonCraftDisbaled.gameObject.SetActive(false);
        }
    }
}
