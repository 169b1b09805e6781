/*
 * Yes/no purchase popup. Listen maps yes to onYes and both the close and no buttons to onNo, and
 * Refresh shows the cost as a whole number.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Acme.Gui.Abstractions;
using Survival.Widgets.UI.Button;

namespace Survival.Views.UIView
{
    public class UIItemsPurchasePopup : SlidingWindowPrefab
    {
        [SerializeField] private Text _cost;
        [SerializeField] private UISimpleButton _yesButton;
        [SerializeField] private UISimpleButton _closeButton;
        [SerializeField] private UISimpleButton _noButton;

        public void Listen(Action onYes, Action onNo)
        {
            _yesButton.Listen(() => onYes());
            _closeButton.Listen(() => onNo());
            _noButton.Listen(() => onNo());
        }

        public override void Unlisten()
        {
            _yesButton.Unlisten();
            _closeButton.Unlisten();
            _noButton.Unlisten();
        }

        /// <summary>
        /// Refresh rewrites only the cost text, so a cost of 150 shows as "150".
        /// </summary>
        public void Refresh(int cost)
        {
            _cost.text = cost.ToString();
        }
    }
}
