using System;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.Survival.GameOver.WatchBuy
{
    /// <summary>
    /// One purchase option in the pop-up; it shows the amount, cost and icon.
    /// </summary>
    public class WatchBuyButton : MonoBehaviour
    {
        [SerializeField]
        private Text _amount;
        
        [SerializeField]
        private Text _amountFree;
        
        [SerializeField]
        private Text _cost;

        [SerializeField]
        private UISimpleButton _buttonBuy;

        [SerializeField]
        private Image _icon;

        [SerializeField]
        private GameObject _forFree;
        
        /// <summary>
        /// Overload for offers that include free extra units; the other overload is for plain
        /// offers.
        /// </summary>
        public void Set(string amount, int amountFree, string cost, string icon)
        {
            Set(amount, cost, icon);
            _forFree.SetActive(amountFree > 0);
            _amountFree.text = amountFree.ToString();
        }
        
        public void Set(string amount, string cost, string icon)
        {
            _amount.text = amount;
            _cost.text = cost;
            _icon.sprite = Resources.Load<Sprite>(icon);
        }

        /// <summary>
        /// The button reports its own index, so one handler can serve every button in the window.
        /// </summary>
        public void Listen(Action<int> onBuy, int index)
        {
            _buttonBuy.Listen(() => onBuy(index));
        }

        public void Unlisten()
        {
            _buttonBuy.Unlisten();
        }

        private bool _forDublons;

        /// <summary>
        /// A box to buy: its boxes, its price (in dublons when it has a dublon price) and icon.
        /// </summary>
        public void Set(global::ModernShop.LootBox.LootboxBuyData data)
        {
            _forDublons = data.DublonCost > 0;
            Set(data.Count.ToString(), _forDublons ? data.DublonCost.ToString() : data.Cost, data.Icon);
        }

        /// <summary>
        /// The button buys for dublons when its box has a dublon price, else in the store.
        /// </summary>
        public void Listen(Action onBuy, Action onBuyForDublons) => _buttonBuy.Listen(() => (_forDublons ? onBuyForDublons : onBuy)());
    }
}
