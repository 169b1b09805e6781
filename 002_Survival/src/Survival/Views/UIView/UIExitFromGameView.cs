using System;
using UnityEngine;

namespace Survival.Views.UIView
{
    /// <summary>
    /// Two-button exit dialog with a normal layout and a cross-promo layout, held in separate
    /// roots.
    /// </summary>
    public class UIExitFromGameView : UIPopupWindow2Buttons
    {
        [SerializeField]
        private GameObject _main;
        [SerializeField]
        private GameObject _crossPromoMain;

        public override void Listen(Action onClose, Action onCancel, Action onOk)
        {
            base.Listen(onClose, onCancel, onOk ?? QuitGame);
        }

        /// <summary>
        /// Public so that it can be bound to a button event in the inspector.
        /// </summary>
        public void QuitGame()
        {
            Application.Quit();
        }

        /// <summary>
        /// The close button runs onClose.
        /// </summary>
        public void SubscribeCloseButton(Action onClose) => _close.Listen(onClose);

        /// <summary>
        /// The back (keep playing) button runs onBack.
        /// </summary>
        public void SubscribeBackButton(Action onBack) => _cancel.Listen(onBack);
    }
}
