/*
 * Sliding window for a timed offer that shows the offer's things in a fixed set of slots, with the
 * price and a countdown. Setup fills the slots and the price, then calls Listen. Listen keeps the
 * close handler in _onClose so that Update can run it when the time runs out. Listen also adds a
 * hint view on the close button, which Unlisten hides.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Signals;
using DefaultNamespace.ModernShop;
using DefaultNamespace.TimeOffers.OneItemOffers;
using Survival.Controllers;
using Survival.Game.Audio;
using Survival.Models;
using Survival.Views.HintStatus;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using TimeOffers.TimeOfferWindows;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.TimeOffers
{
    public class TimeOfferWindow : SlidingWindowPrefab, ITimeOfferWindow
    {
        [SerializeField] private UISimpleButton _closeButton;
        [SerializeField] private UISimpleButton _buyButton;
        [SerializeField] private Text           _buyButtonText;
        [SerializeField] private Text           _timerText;
        [SerializeField] private UIUpgradableResultSlot _icon;
        [SerializeField] private UIUpgradableResultSlot[] _slots;
        [SerializeField] private Text _headerText;
        [SerializeField] private Text _mainText;
        
        private TimeOffer _offer;

        /// <summary>
        /// Only Listen sets this field, and Update calls it when the time runs out, so Update
        /// relies on Listen having run.
        /// </summary>
        private Action _onClose;
        private HintStatusView _hintStatusView;

        [Zenject.Inject] private TimeOfferHelper _timeOfferHelper;

        public TimeOffer Offer => _offer;

        public override void Show(Action listen)
        {
            // The slots are hidden when no offer is set or the offer has no items. SetItems later
            // hides any slot past the end of its list.
            var hasItems = Offer != null && Offer.Items.Count > 0;
            foreach (var slot in _slots)
            {
                slot.gameObject.SetActive(hasItems);
            }
            base.Show(listen);
        }

        public void Listen(Action onClose, Action onBuy)
        {
            // Handlers and any hint view left from an earlier call are cleared before the new ones
            // are added.
            Unlisten();

            _closeButton.OnClick(onClose);

            _buyButton.OnClick(onBuy);
            _buyButton.AddClick(CommonAudio.PlayClick);

            _onClose = onClose;
            
            // Each call to Listen builds a new hint view, tied to the close button and to the same
            // onClose.
            _hintStatusView = new HintStatusView(new UsabilityProxy(), _closeButton.gameObject, LocalizationPropertyManager.ControllerTabButton, anchoredPositionDelta: default(Vector2), onClose);
            
            _hintStatusView.Enable();
        }

        public override void Unlisten()
        {
            _closeButton.ForgetAll();
            _buyButton.ForgetAll();
            // This is null until the first Listen, so Unlisten can run before any hint view
            // exists.
            if (_hintStatusView != null)
                _hintStatusView.Unshow();
        }

        public void SetOffer(TimeOffer offer)
        {
            _offer = offer;
        }

        public void SetIcon(string icon)
        {
            _icon.Set(icon, 0);
        }

        public void SetItems(List<ModernShopView.Thing> items)
        {
            for (var i = 0; i < _slots.Length; i++)
            {
                var slot = _slots[i];

                // With three slots and two things, slots 0 and 1 are filled and slot 2 is hidden.
                // Things beyond the slot count are not shown.
                if (i >= items.Count)
                {
                    slot.gameObject.SetActive(false);
                    continue;
                }

                slot.gameObject.SetActive(true);
                slot.Set(items[i].Item, items[i].Quantity);
            }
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

        private void SetTime(long time)
        {
            // Integer division by 1000 happens before formatting, so 65500 becomes 65.
            _timerText.text = Acme.Utils.TimeExtensions.Time(time / 1000);
        }

        private void Update()
        {
            // Remaining time is the offer's end time minus the game's time. An end of 1000 with a
            // current value of 940 gives 60.
            var time = _timeOfferHelper.GetRemainingTime(_offer);
            SetTime(time);

            // The stored close handler runs whenever the remaining time is zero or less.
            if (time <= 0) _onClose();
        }

        public Action OnClose { get; set; }

        /// <summary>
        /// Shows the things and the price; the close button (or the end of the time) hides the
        /// window, then runs OnClose.
        /// </summary>
        public void Setup(List<ModernShopView.Thing> reward, string price, Action onBuy)
        {
            SetItems(reward);
            SetCostOnButton(price);
            // OnClose is read when the close runs, not here, so a value assigned after Setup is
            // still used.
            Listen(() => Hide(OnClose), onBuy);
        }
    }
}
