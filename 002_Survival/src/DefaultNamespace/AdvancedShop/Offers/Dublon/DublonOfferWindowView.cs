/*
 * Sliding window view for the dublon offer: it binds buy and close actions to its two buttons and
 * writes price, coin count and header text into its UI fields.
 */
using System.Runtime.InteropServices;
using Acme.Localization.Controllers;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace DefaultNamespace.AdvancedShop.Offers.Dublon
{
    public class DublonOfferWindowView : SlidingWindowPrefab
    {
        [SerializeField] private UISimpleButton _closeButton;
        [SerializeField] private UISimpleButton _buyButton;
        [SerializeField] private AdvancedShopPriceWithDiscount _priceSetter;
        [SerializeField] private Text _coinsCount;
        [SerializeField] private Text _headerText;

        public void Listen(System.Action onBuy, System.Action onClose)
        {
            // Assigning rather than adding means each Listen call replaces the handlers set by the
            // previous one.
            _buyButton.onClick = () => onBuy();
            _closeButton.onClick = () => onClose();
        }

        public override void Unlisten()
        {
            // Clearing both handlers before the base teardown keeps earlier bound actions from
            // running after Unlisten.
            _buyButton.onClick = null;
            _closeButton.onClick = null;
            base.Unlisten();
        }

        /// <summary>
        /// Callers may leave out oldPrice, and discount defaults to 0; all three values go to the
        /// price setter unchanged.
        /// </summary>
        public void SetPrice(string price, [Optional] string oldPrice, int discount = 0)
        {
            _priceSetter.Set(price, oldPrice, discount);
        }

        public void SetCoins(int count)
        {
            _coinsCount.text = $"{count}";
        }

        public void SetHeader(string header)
        {
            _headerText.text = header;
        }
    }
}
