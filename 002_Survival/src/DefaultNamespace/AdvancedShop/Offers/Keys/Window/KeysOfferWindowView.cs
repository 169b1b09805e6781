/*
 * Key offer view that fills a fixed list of blocks from IAP items by index, maps each item's key
 * count to a key name, and routes block and close clicks to the manager's callbacks.
 */
using System;
using System.Collections.Generic;
using Acme.Localization.Controllers;
using Acme.Market;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.AdvancedShop.Offers.Keys.Window
{
    public class KeysOfferWindowView : SlidingWindowPrefab
    {
        [SerializeField] private UISimpleButton _closeButton;
        [SerializeField] private List<KeysOfferWindowBlock> _blocks;

        [Inject] private LocalizationManager _localization;

        public void Set(List<IAPItem> iaps)
        {
            // The loop runs over the blocks, so iaps must hold at least as many items as there are
            // blocks or indexing throws.
            for (var i = 0; i < _blocks.Count; i++)
            {
                // The count is the uid's suffix: "key_offer_350" becomes 350 and the name
                // "sl_cups_sack_350". A suffix that is not an integer makes int.Parse throw.
                var count = int.Parse(iaps[i].Uid.Replace("key_offer_", ""));
                var name = FindRightKeyName(count);
                // The block parses this third argument as its integer free-key count.
                _blocks[i].Set(count, iaps[i].ValueData.Value.ToString(), iaps[i].ValueData.Currency.ToString(), name);
            }
        }

        public void SetPrices(List<string> prices)
        {
            for (var i = 0; i < _blocks.Count; i++) _blocks[i].SetPrice(prices[i]);
        }

        /// <summary>
        /// Only 100, 350 and 800 are known, and any other count throws.
        /// </summary>
        private string FindRightKeyName(int quantity)
        {
            switch (quantity)
            {
                case 100:
                    return "sl_cups_sack_100";
                case 350:
                    return "sl_cups_sack_350";
                case 800:
                    return "sl_cups_sack_800";
                default:
                    throw new Exception("Uknown");
            }
        }
        
        public void ListenBlocks(Action<string> onBuy, List<IAPItem> iaps)
        {
            for (var i = 0; i < _blocks.Count; i++)
            {
                // Copying i gives each closure its own index; capturing i directly would make
                // every block use the loop's final value.
                var index = i;
                _blocks[i].onClick = () =>
                {
                    onBuy(iaps[index].Uid);
                };
            }
        }
        
        public void Listen(Action onClose)
        {
            _closeButton.onClick = () => onClose();
        }

        public override void Unlisten()
        {
            _closeButton.onClick = null;
            
            base.Unlisten();
        }
    }
}
