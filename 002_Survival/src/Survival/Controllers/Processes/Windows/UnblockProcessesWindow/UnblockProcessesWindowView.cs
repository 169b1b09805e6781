/*
 * A view with one close button and several unblock buttons. Listen attaches the caller's two
 * actions, and Unlisten strips all listeners from those same buttons.
 */
using System;
using Acme.Gui.Interfaces;
using Acme.Utils;
using Survival.Controllers.Windows.NeedMore;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using UnityEngine;

namespace Survival.Controllers.Processes.Windows.UnblockProcessesWindow
{
    public class UnblockProcessesWindowView : SlidingWindowPrefab
    {
        [SerializeField] private GameObject _firstBlock;
        [SerializeField] private GameObject _secondBlock;
        [SerializeField] private UISimpleButton _closeButton;
        [SerializeField] private UISimpleButton[] _unblockButtons;

        public void Listen(Action onUnblock, Action onClose)
        {
            _closeButton.AddListenerHandler(onClose);
            // Every unblock button gets the same action, so the handler cannot tell which one was
            // pressed.
            Array.ForEach(_unblockButtons, it =>
            {
                it.AddListenerHandler(onUnblock);
            });
        }

        public override void Unlisten()
        {
            _closeButton.RemoveAllListeners();
            Array.ForEach(_unblockButtons, it => it.RemoveAllListeners());
        }

        /// <summary>
        /// Passing false hides the first block through SetActive; the second block is left as it
        /// is.
        /// </summary>
        public void EnableFirstBlock(bool isEnable)
        {
            _firstBlock.SetActive(isEnable);
        }
    }
}
