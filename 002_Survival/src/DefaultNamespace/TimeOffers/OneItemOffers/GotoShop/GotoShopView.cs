/*
 * Holds the two buttons of the go-to-shop pop-up and binds or clears their click handlers for its
 * manager.
 */
using System;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using UnityEngine;

namespace DefaultNamespace.TimeOffers.OneItemOffers.GotoShop
{
    public class GotoShopView : SlidingWindowPrefab
    {
        [SerializeField] private UISimpleButton _closeButton;
        [SerializeField] private UISimpleButton _shopButton;
        
        public void Listen(Action onClose, Action onShop)
        {
            _closeButton.OnClick(onClose);
            _shopButton .OnClick(onShop);
        }

        /// <summary>
        /// The manager calls this from both of its handlers before it leaves the window.
        /// </summary>
        public override void Unlisten()
        {
            _closeButton.ForgetAll();
            _shopButton.ForgetAll();
        }
    }
}
