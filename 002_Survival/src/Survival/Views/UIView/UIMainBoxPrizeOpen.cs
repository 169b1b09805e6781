/*
 * A sliding window for a box prize, holding references to its close buttons, an again button and
 * its text, an item slot and a name text, with the localization manager injected through Zenject.
 * Its properties hand the first close button, the again button and the name text to the code that
 * drives the window.
 */
using System;
using Survival.Controllers;
using Survival.Widgets.UI.Button;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs;
using Acme.Localization.Controllers;
using Zenject;

namespace Survival.Views.UIView
{
    public class UIMainBoxPrizeOpen : SlidingWindowPrefab
    {
        [SerializeField]
        private UISimpleButton[] _closeButtons;

        [SerializeField]
        private UISimpleButton _againButton;

        [SerializeField]
        private Text _againText;
        
        [SerializeField]
        private UISimpleCell _itemSlot;

        [SerializeField]
        private Text _itemName;

        [Inject]
        private LocalizationManager _localization;

        public void SetItem(ItemForAdd itemForAdd)
        {
						
        }

        private void SetItemName(string itemName)
        {
						
        }

        public void SetAgainText(string text)
        {
						
        }

        public void HideAgainText()
        {
						
        }

        public void Listen(Action again, Action close)
        {
						
        }

        public override void Unlisten()
        {
						
        }

        /// <summary>
        /// The first close button, the again button and the item's name, as the prize window uses them.
        /// </summary>
        public Button ButtonClose => _closeButtons[0].Button;

        /// <summary>
        /// This is the again button, not one of the close buttons.
        /// </summary>
        public Button ButtonCancel => _againButton.Button;

        public Text TextName => _itemName;
    }
}
