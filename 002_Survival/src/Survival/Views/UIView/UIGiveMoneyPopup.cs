/*
 * Popup offering money, built from a take button and a close button set in the inspector; Listen
 * takes one action for each.
 */
using System;
using Acme.Gui.Abstractions;
using DG.Tweening;
using Survival.Widgets.UI.Button;
using UnityEngine;

namespace Survival.Views.UIView
{
    public class UIGiveMoneyPopup : AbstractWindowPrefab
    {
        [SerializeField]
        private UISimpleButton _take;
        [SerializeField]
        private UISimpleButton _close;

        public void Listen(Action onTake, Action onClose)
        {
        }

        public override void Unlisten()
        {
        }
    }
}
