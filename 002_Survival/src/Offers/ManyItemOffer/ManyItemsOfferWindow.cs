/*
 * Sliding window view for a multi-item offer: it binds the close and buy buttons, fills the icon,
 * texts, price label and item slots, and each frame keeps its hint positioned when it has one.
 */
using System;
using System.Collections.Generic;
using DefaultNamespace.ModernShop;
using Survival.Views.HintStatus;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Offers.ManyItemOffer
{
    public class ManyItemsOfferWindow : SlidingWindowPrefab
    {
        [SerializeField] private UISimpleButton _closeButton;
        [SerializeField] private UISimpleButton _buyButton;
        [SerializeField] private Text _buyButtonText;
        [SerializeField] private UIUpgradableResultSlot _icon;
        [SerializeField] private UIUpgradableResultSlot[] _slots;
        [SerializeField] private Text _headerText;
        [SerializeField] private Text _mainText;

        private HintStatusView _hintStatusView;

        public void Listen(Action onClose, Action onBuy)
        {
            // Looked up here, so Update moves the hint only after Listen has run and found the
            // component.
            _hintStatusView = GetComponent<HintStatusView>();
            // onClose and onBuy must be non-null, since their Invoke is taken here.
            _closeButton.AddListenerHandler(onClose.Invoke);
            _buyButton.AddListenerHandler(onBuy.Invoke);
        }

        public override void Unlisten()
        {
            _closeButton.RemoveAllListeners();
            _buyButton.RemoveAllListeners();
        }

        public void SetIcon(string icon, int quantity)
        {
            _icon.Set(icon, quantity, "");
        }

        public void SetTexts(string header, string main)
        {
            _headerText.text = header;
            _mainText.text = main;
        }

        public void SetCostOnButton(string cost)
        {
            _buyButtonText.text = cost;
        }

        public void SetItems(List<ModernShopView.Thing> items)
        {
            // Fills one slot per entry of _slots, so items must have at least as many entries as
            // there are slots; extra items are not shown.
            for (int i = 0; i < _slots.Length; i++)
                _slots[i].Set(items[i].Item.Uid, items[i].Quantity, "");
        }

        private void Update()
        {
            if (_hintStatusView != null)
                _hintStatusView.UpdateHintPosition();
        }
    }
}
