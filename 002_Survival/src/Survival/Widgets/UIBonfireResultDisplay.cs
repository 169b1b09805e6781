using Survival.Models;
using Survival.Widgets.UI.Button;
using System;
using UnityEngine;

namespace Survival.Widgets
{
    /// <summary>
    /// Shows one recipe as an input slot and an output slot, plus back and cook buttons.
    /// </summary>
    public class UIBonfireResultDisplay : MonoBehaviour
    {
        [SerializeField] private UIBonfireResultSlot _input;
        [SerializeField] private UIBonfireResultSlot _output;
        [SerializeField] private UISimpleButton _back;
        [SerializeField] private UISimpleButton _cook;

        public void Listen(Action onBack, Action onCook)
        {
            _back.Listen(onBack);
            _cook.Listen(onCook);
        }

        public void Unlisten()
        {
            _back.Unlisten();
            _cook.Unlisten();
        }

        /// <summary>
        /// Recipe must not be null; Consume and Result are passed to the slots as they are.
        /// </summary>
        public void SetRecipe(StationRecipe recipe)
        {
            _input.SetItem(recipe.Consume);
            _output.SetItem(recipe.Result);
        }

        /// <summary>
        /// Shows the result; its output slot's button collects it (slot 0).
        /// </summary>
        public void Show(Action<int> onCollect)
        {
            gameObject.SetActive(true);
            _cook.Listen(() => onCollect(0));
        }
    }
}
