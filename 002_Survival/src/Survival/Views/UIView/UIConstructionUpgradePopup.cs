using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Survival.Widgets.UI.Button;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.UIView
{
    /// <summary>
    /// Upgrade confirmation showing the current and next level icons plus the ingredient slots.
    /// </summary>
    public class UIConstructionUpgradePopup : AbstractWindowPrefab
    {
        [SerializeField]
        private Image _currentLevel;
        [SerializeField]
        private Image _nextLevel;
        [SerializeField]
        private Text _header;
        [SerializeField]
        private UIUpgradableResultSlot[] _ingredients;
        [SerializeField]
        private UISimpleButton _cancel;
        [SerializeField]
        private UISimpleButton _upgrade;

        public override void Unlisten()
        {
        }

        public void Listen(Action onUpgrade, Action onCancel)
        {
        }

        /// <summary>
        /// items, counts and currents are parallel lists matched by index. They are drawn into the
        /// fixed _ingredients slots, so the number of entries is bounded by that array's length.
        /// </summary>
        public void Show(string currentIcon, string nextIcon, List<Item> items, List<int> counts, List<int> currents, string text)
        {
        }
    }
}
