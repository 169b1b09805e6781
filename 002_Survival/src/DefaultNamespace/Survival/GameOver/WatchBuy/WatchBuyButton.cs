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
        }
        
        public void Set(string amount, string cost, string icon)
        {
        }

        /// <summary>
        /// The button reports its own index, so one handler can serve every button in the window.
        /// </summary>
        public void Listen(Action<int> onBuy, int index)
        {
        }

        public void Unlisten()
        {
        }
    }
}
