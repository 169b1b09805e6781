/*
 * Popup prefab, an AbstractWindowPrefab marked as IPopUp, with a close button and a row of
 * WatchBuyButton entries addressed by index.
 */
using System;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Survival.Widgets.UI.Button;
using UnityEngine;

namespace DefaultNamespace.Survival.GameOver.WatchBuy
{
    public class WatchBuyWindow : AbstractWindowPrefab,IPopUp
    {
        [SerializeField] 
        private UISimpleButton _closeButton;

        /// <summary>
        /// Filled in the Unity inspector. Array positions are the index values that SetButton
        /// takes.
        /// </summary>
        [SerializeField]
        private WatchBuyButton[] _buttons;
        
        public void SetButton(int amount, int amountFree, string cost, int index)
        {
        }

        public void Listen(Action<int> onBuy,Action onClose)
        {
        }

        public override void Unlisten()
        {
        }

        public void DisableAllButtons()
        {
        }
    }
}
