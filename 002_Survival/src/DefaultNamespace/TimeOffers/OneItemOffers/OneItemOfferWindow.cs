/*
 * View for the one-item offer. It binds the close and buy clicks, shows an item in a small or a
 * big slot, and sets the header, body and price texts it is handed.
 */
using System;
using Survival.Models;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.TimeOffers.OneItemOffers
{
    public class OneItemOfferWindow : SlidingWindowPrefab
    {
        [SerializeField] private UISimpleButton _closeButton;
        [SerializeField] private UISimpleButton _buyButton;
        [SerializeField] private Text           _buyButtonText;
        [SerializeField] private UIUpgradableResultSlot _icon;
        [SerializeField] private UIUpgradableResultSlot _bigIcon;
        [SerializeField] private Text _headerText;
        [SerializeField] private Text _mainText;
        
        public void Listen(Action onClose, Action onBuy)
        {
            _closeButton.OnClick(onClose);
            _buyButton.OnClick(onBuy);
        }

        /// <summary>
        /// Clears the handlers on both buttons. The manager's Close calls this, and so does every
        /// buy once the scene is ready.
        /// </summary>
        public override void Unlisten()
        {
            _closeButton.ForgetAll();
            _buyButton.ForgetAll();
        }

        public void SetIcon(string icon, int quantity)
        {
            _icon.Set(icon, quantity);
        }

        public void SetBigIcon(string icon)
        {
            // The big slot always shows a quantity of 1, while SetIcon takes the quantity from its
            // caller.
            _bigIcon.Set(icon, 1);
        }

        public void SetTexts(string header, string main)
        {
            _headerText.text = header;
            _mainText.text = main;
        }

        public void SetCostOnButton(string cost)
        {
            // Receives the whole price string from the manager, such as $4.99 or $-.
            _buyButtonText.text = cost;
        }
    }
}
