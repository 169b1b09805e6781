/*
 * Sliding popup that shows one item slot with optional take and close buttons. The buttons are
 * checked with Unity's object truthiness, so an unassigned or destroyed button is skipped in both
 * Listen and Unlisten.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;
using DefaultNamespace.AdvancedShop;
using Survival.Controllers;
using UnityEngine.UI;

namespace Survival.Views.UIView
{
    public class UIVideoUnavailablePopup : SlidingWindowPrefab
    {
        [SerializeField] private UISimpleButton _takeButton;
        [SerializeField] private UISimpleButton _closeButton;
        [SerializeField] private DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs.UISimpleCell _slot;

        public void Listen(Action onTake, Action onClose)
        {
            if (_takeButton)
            {
                _takeButton.PointerClick += onTake;
            }

            if (_closeButton)
            {
                _closeButton.PointerClick += onClose;
            }
        }

        public override void Unlisten()
        {
            if (_takeButton)
            {
                // Assigning default drops every handler on the event, including ones not added by
                // Listen.
                _takeButton.PointerClick = default;
            }

            if (_closeButton)
            {
                _closeButton.PointerClick = default;
            }
        }

        public void SetSlot(ItemForAdd item)
        {
            // Forwards the item with fixed extra arguments 0 and false to the cell.
            _slot.Set(item, 0, false);
        }
        
        public void ShowSlot(bool show)
        {
            _slot.ShowLevel(show);
        }
    }
}
