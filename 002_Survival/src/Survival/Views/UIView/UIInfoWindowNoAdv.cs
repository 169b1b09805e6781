/*
 * Sliding window with an ok and a close button, each tied to its own callback by Listen and
 * released by Unlisten.
 */
using System;
using UnityEngine;
using Survival.Widgets.UI.Button;

namespace Survival.Views.UIView
{
    public class UIInfoWindowNoAdv : SlidingWindowPrefab
    {
        [SerializeField] private UISimpleButton _okButton;
        [SerializeField] private UISimpleButton _closeButton;

        public void Listen(Action onOk, Action onClose)
        {
            _okButton.Listen(onOk);
            _closeButton.Listen(onClose);
        }

        public override void Unlisten()
        {
            _okButton.Unlisten();
            _closeButton.Unlisten();
        }
    }
}
