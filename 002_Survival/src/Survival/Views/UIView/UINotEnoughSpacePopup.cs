/*
 * A popup with a create button and a close button. Listen attaches one callback to each, and
 * Unlisten detaches both before the base class's own unlisten.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;

namespace Survival.Views.UIView
{
    public class UINotEnoughSpacePopup : SlidingWindowPrefab
    {
        [SerializeField]
        private UISimpleButton _closeButton;

        [SerializeField]
        private UISimpleButton _createButton;

        public void Listen(Action onCreate, Action onClose)
        {
            _createButton.Listen(onCreate);
            _closeButton.Listen(onClose);
        }

        public override void Unlisten()
        {
            _createButton.Unlisten();
            _closeButton.Unlisten();
            base.Unlisten();
        }
    }
}
