/*
 * Fills a special offer view with its price, money amount and per-item icons and counts. It also
 * connects the close and buy buttons to the caller's actions until Unlisten.
 */
using Survival.Widgets.UI.Button;
using System;
using System.Collections.Generic;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.SpecialOfferModul
{
    public class SpecialOfferViewSetter : MonoBehaviour
    {
        [SerializeField] private Text _realMoneyCost;
        [Header("Money")]
        [SerializeField] private Text _moneyInOffer;
        [SerializeField] private Image[] _itemImages;
        [SerializeField] private Text[] _amountTexts;
        [Header("Buttons")]
        [SerializeField] private UISimpleButton _closeButton;
        [SerializeField] private UISimpleButton _buyButton;

        public void SetData(string realMoney, string moneyForGive, List<Item> items, List<int> amount)
        {
            _realMoneyCost.text = realMoney;

            _moneyInOffer.text = moneyForGive;

            // The loop runs over _itemImages.Length, so items, amount and _amountTexts need at
            // least that many entries; extra entries are ignored. Each icon is loaded from
            // Resources by the Item's Icon path.
            for (int i = 0; i < _itemImages.Length; i++)
            {
                _itemImages[i].sprite = Resources.Load<Sprite>(items[i].Icon);
                _amountTexts[i].text = amount[i].ToString();
            }
        }

        public void Listen(Action onBuy, Action onClose)
        {
            _closeButton.Listen(onClose);
            // Listen wires close before buy, and Unlisten releases both buttons.
            _buyButton.Listen(onBuy);
        }

        public void Unlisten()
        {
            _closeButton.Unlisten();
            _buyButton.Unlisten();
        }
    }
}
