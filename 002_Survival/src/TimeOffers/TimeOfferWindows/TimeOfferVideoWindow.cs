/*
 * Shows a time-limited offer in a sliding window. SetOffer or SetIap stores the offer, then fills
 * the icon, the item count, the localized header and body, and a countdown. Update redraws that
 * countdown every frame from the stored offer's end time. Listen connects the close and buy
 * buttons to actions supplied by the caller, and Unlisten detaches the close action again. Setup
 * only forwards its two callbacks to Listen.
 */
using System;
using Acme.Localization.Controllers;
using Acme.Market;
using DefaultNamespace.TimeOffers;
using Quests;
using Spreadsheets.Time;
using Survival.Views;
using Survival.Views.HintStatus;
using Survival.Widgets.UI.Button;
using TMPro;
using TimeOffers;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace TimeOffers.TimeOfferWindows
{
    public class TimeOfferVideoWindow : Survival.Views.UIView.SlidingWindowPrefab, ITimeOfferWindow
    {
        [SerializeField] private UISimpleButton _closeButton;
        [SerializeField] private UISimpleButton _buyButton;
        [SerializeField] private Text _counter;
        [SerializeField] private Text _timerText;
        [SerializeField] private UIUpgradableResultSlot _icon;
        [SerializeField] private Text _headerText;
        [SerializeField] private Text _mainText;
        private TimeOffer _offer;
        private Action _onClose;
        [Inject] private TimeOfferHelper _timeOfferHelper;
        [Inject] private BaseTimeProvider _timeProvider;
        private HintStatusView _hintStatusView;

        public TimeOffer Offer => _offer;

        /// <summary>
        /// Keeps onClose so that Unlisten can later remove the same delegate from the close button.
        /// </summary>
        public void Listen(Action onClose, Action onBuy)
        {
            _onClose = onClose;
            _buyButton.Clicked += onBuy;
            _closeButton.Clicked += onClose;
        }

        public override void Unlisten()
        {
            base.Unlisten();
            _closeButton.Clicked -= _onClose;
        }

        /// <summary>
        /// Wraps a store item in a spin offer with one item (the spin key, count 1), an end time
        /// field of 0, the spin behavior key and the store item's Uid, then fills the window
        /// exactly as SetOffer does.
        /// </summary>
        public void SetIap(IAPItem iap)
        {
            var offer = new TimeOfferIap()
            {
                BaseGameItems = new GameItem[]
                {
                    new GameItem()
                    {
                        Key = SpinSlotsWindowsFactory.SpinKey,
                        Count = 1
                    }
                },
                _endTime = 0,
                TimeOfferBehaviorKey = TimeOfferKeys.SpinKey,
                IapItemKey = iap.Uid
            };
            _offer = offer;
            SetTime(offer.GetEndTime());
            var win = _timeOfferHelper.GetWindowByKey(offer.GetTimeOfferBehaviorKey());
            var itemIcon = _timeOfferHelper.GetItemToSetIcon(offer);
            var iconPath = _timeOfferHelper.GetItemIcon(itemIcon);
            SetIcon(iconPath);
            SetCountNeed(_timeOfferHelper.GetItemCount(itemIcon).ToString());
            SetTexts(offer.GetHeaderTextKey(),offer.GetMainTextKey());
        }

        public void SetOffer(TimeOffer offer)
        {
            _offer = offer;
            SetTime(offer.GetEndTime());
            var win = _timeOfferHelper.GetWindowByKey(offer.GetTimeOfferBehaviorKey());
            // The helper picks which item stands for the offer, and that item's icon and count
            // fill the slot and the counter.
            var itemIcon = _timeOfferHelper.GetItemToSetIcon(offer);
            var iconPath = _timeOfferHelper.GetItemIcon(itemIcon);
            SetIcon(iconPath);
            SetCountNeed(_timeOfferHelper.GetItemCount(itemIcon).ToString());
            SetTexts(offer.GetHeaderTextKey(),offer.GetMainTextKey());
        }

        /// <summary>
        /// Both arguments are localization keys, which LocalizationManager turns into display text.
        /// </summary>
        public void SetTexts(string header, string main)
        {
            _headerText.text = LocalizationManager.Instance.Localize(header);
            _mainText.text = LocalizationManager.Instance.Localize(main);
        }

        private void SetCountNeed(string getCost)
        {
            _counter.text = getCost;
        }

        private void SetIcon(string icon)
        {
            _icon.Set(icon);
        }
        
        private void SetTime(long time)
        {
            // Time left in the units of the time provider. For example, an end of 1000 and a current
            // time of 940 give 60.
            var delta = time - _timeProvider.GetTime();
            // The difference is cast to int before it is formatted. A negative result is still
            // formatted first and then replaced by the zero timer text.
            var resStr = TextTool.ConvertToTimerMinQuelity((int)delta);
            if (delta<0)
            {
                resStr = "00:00:00";
            }
            // The timer string is inserted into the localized TIMER_OFFER format.
            _timerText.text = LocalizationManager.Instance.Format(ApplicationConsts.TIMER_OFFER, $"{resStr}");
        }

        /// <summary>
        /// Runs every frame so the countdown stays current. Offer must already be set by SetOffer
        /// or SetIap, or reading its end time from a null offer throws.
        /// </summary>
        private void Update()
        {
            SetTime(Offer.GetEndTime());
        }

        public Action OnClose { get; set; }

        /// <summary>
        /// The buy button skips the video by buying; the close button turns the offer down.
        /// </summary>
        public void Setup(System.Collections.Generic.List<DefaultNamespace.ModernShop.ModernShopView.Thing> reward, string videoLink, Action onSkip, Action onDisable) =>
            Listen(onDisable, onSkip);
    }
}
