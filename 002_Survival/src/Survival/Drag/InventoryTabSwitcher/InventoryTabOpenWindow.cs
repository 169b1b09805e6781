using System;
using DG.Tweening;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Drag.InventoryTabSwitcher
{
    /// <summary>
    /// Sliding window view for the inventory purchase popup, with a price label and buy and close
    /// buttons whose handlers its manager supplies.
    /// </summary>
    public class InventoryTabOpenWindow : SlidingWindowPrefab
    {
        [SerializeField] private Text _cost;
        [SerializeField] private UISimpleButton _buyButton;
        [SerializeField] private UISimpleButton _closeButton;
        
        public void Listen(Action onBuy, Action onClose)
        {
            _buyButton.Listen(onBuy);
            _closeButton.Listen(onClose);
        }

        public override void Unlisten()
        {
            // Removes both button handlers after the base window cleanup, undoing Listen.
            base.Unlisten();
            _buyButton.Unlisten();
            _closeButton.Unlisten();
        }

        public void SetCost(int cost)
        {
            _cost.text = cost.ToString();
        }
    }
}
