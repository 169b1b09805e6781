/*
 * View for the purchase popup, with separate button and cost-text arrays for Android and iOS, a
 * close button and result slots for items. Its methods take the callbacks, cost strings, platform
 * flag and item list a manager passes in.
 */
using System;
using System.Collections.Generic;
using Survival.Views.UIView;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;
using Survival.Widgets.UI.Button;

namespace DefaultNamespace.NewYear.Popup
{
    public class NewYearItemPurchaseView : SlidingWindowPrefab
    {
        [SerializeField] private Text[] _buttonsAndroidCost;
        [SerializeField] private Text[] _buttonsIOSCost;
        [SerializeField] private UISimpleButton[] _buttonsAndroid;
        [SerializeField] private UISimpleButton[] _buttonsIOS;
        [SerializeField] private UISimpleButton _closeButton;
        [SerializeField] private UIUpgradableResultSlot[] _cells;

        public void Listen(Action<int> onButton, Action onClose)
        {
        }

        public override void Unlisten()
        {
        }

        public void SetButtonCosts(string[] cost, bool android)
        {
        }

        public void ShowButtonsPack(bool android)
        {
        }

        public void SetCells(List<Ingredient> items)
        {
        }
    }
}
