/*
 * Sliding purchase window. Listen wires the video, coins, shop, buy and close buttons to the
 * caller's actions, and setters fill in the price, description and ingredient cells. SetCells
 * clears all cells before filling them in list order. DeactivateAllButtons hides the buy, coins
 * and video buttons and leaves shop and close as they are.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Survival.Widgets.UI.Button;
using Things.Models;
using System.Linq;

namespace Survival.Views.UIView
{
    /// <summary>
    /// Popup that buys an item with a video ad, with coins or through the shop.
    /// </summary>
    public class UIItemPurchseWithVideoPopup : SlidingWindowPrefab
    {
        [SerializeField] private Text _cost;
        [SerializeField] private UISimpleButton _videoButton;
        [SerializeField] private UISimpleButton _coinsButton;
        [SerializeField] private UISimpleButton _shopButton;
        [SerializeField] private UISimpleButton _buyButton;
        [SerializeField] private Text _price;
        [SerializeField] private UISimpleButton _closeButton;
        [SerializeField] private Text _description;
        [SerializeField] private UIUpgradableResultSlot[] _cells;

        public void Listen(Action onVideo, Action onCoins, Action onClose, Action onShop, Action onBuy)
        {
            _videoButton.Listen(() => onVideo());
            _coinsButton.Listen(() => onCoins());
            _shopButton.Listen(() => onShop());
            _buyButton.Listen(() => onBuy());
            _closeButton.Listen(() => onClose());
        }

        public override void Unlisten()
        {
            _videoButton.Unlisten();
            _coinsButton.Unlisten();
            _shopButton.Unlisten();
            _buyButton.Unlisten();
            _closeButton.Unlisten();
        }

        public void ShowShop()
        {
        }

        public void SetPrice(string cost)
        {
            _cost.text = cost;
        }

        public void SetVisibleVideoButton(bool visible)
        {
            _videoButton.gameObject.SetActive(visible);
        }

        public void SetCells(List<Ingredient> items)
        {
            Debug.Log("ITEMS === " + items.Count);
            var i = 0;
            // Every cell is cleaned first, so slots beyond the new list show nothing: with three
            // items and five cells, cells 3 and 4 stay empty.
            _cells = _cells.Select(e =>
            {
                e.Clean();
                return e;
            }).ToArray();

            // Items fill cells from index 0 in list order. The list must not hold more items than
            // there are cells, or _cells[i] throws.
            items.ForEach(e =>
            {
                _cells[i].Init(e.Uid, e.Amount);
                ++i;
            });
        }

        public void SetDescription(string text)
        {
            _description.text = text;
        }

        public void DeactivateAllButtons()
        {
            _buyButton.gameObject.SetActive(false);
            _coinsButton.gameObject.SetActive(false);
            _videoButton.gameObject.SetActive(false);
        }
    }
}
