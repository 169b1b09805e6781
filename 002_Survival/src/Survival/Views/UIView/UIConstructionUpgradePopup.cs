/*
 * Popup for upgrading a construction, with icons for the current and next level, a header,
 * ingredient slots, and cancel, upgrade and close buttons. A caller either wires upgrade and
 * cancel through Listen or reaches the buttons through the properties. It fills the window through
 * Part wrappers over its images and texts, and through Show with an ingredient array. Unlisten
 * releases upgrade and cancel but leaves the close button's listeners in place.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Survival.Widgets.UI.Button;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.UIView
{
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

        [SerializeField]
        private UISimpleButton _close;
        [SerializeField]
        private Text _required;
        [SerializeField]
        private Text _current;

        public override void Unlisten()
        {
            _upgrade.Unlisten();
            _cancel.Unlisten();
        }

        public void Listen(Action onUpgrade, Action onCancel)
        {
            _upgrade.Listen(onUpgrade);
            _cancel.Listen(onCancel);
        }

        public UISimpleButton CloseButton => _close;

        public UISimpleButton CancelButton => _cancel;

        /// <summary>
        /// OkButton is the upgrade button.
        /// </summary>
        public UISimpleButton OkButton => _upgrade;

        public Text Description => _header;

        /// <summary>
        /// Each access builds a new Part. Item and ToItem wrap only an image, and Resources1 and
        /// Resources2 wrap only a text, so setting Label on Item or Icons on Resources1 throws
        /// NullReferenceException.
        /// </summary>
        public Part Item => new Part(_currentLevel, null);

        public Part ToItem => new Part(_nextLevel, null);

        public Part Resources1 => new Part(null, _required);

        public Part Resources2 => new Part(null, _current);

        /// <summary>
        /// Returns the popup itself, so callers can reach Show(ingredients) through it.
        /// </summary>
        public UIConstructionUpgradePopup Requirements => this;

        /// <summary>
        /// The ingredients in the slots, one a slot; the slots left over are emptied.
        /// </summary>
        public void Show(Ingredient[] ingredients)
        {
            // Example: with four slots and two ingredients, slots 0 and 1 get Init with each
            // ingredient's Thing and Amount, and slots 2 and 3 are cleaned; ingredients beyond the
            // slot count are dropped.
            for (var i = 0; i < _ingredients.Length; i++)
                if (i < ingredients.Length)
                    _ingredients[i].Init(ingredients[i].Thing, ingredients[i].Amount);
                else
                    _ingredients[i].Clean();
        }

        /// <summary>
        /// A level's icon or a caption of the popup.
        /// </summary>
        public class Part
        {
            private readonly Image _icon;
            private readonly Text _text;

            public Part(Image icon, Text text)
            {
                _icon = icon;
                _text = text;
            }

            /// <summary>
            /// Setter only: the value is a sprite name under CraftedItems in Resources.
            /// </summary>
            public string Icons { set => _icon.sprite = Resources.Load<Sprite>($"CraftedItems/{value}"); }

            /// <summary>
            /// The function is called once, when assigned, so later changes to what it returns do
            /// not reach the text.
            /// </summary>
            public Func<string> Label { set => _text.text = value(); }
        }

        public void Show(string currentIcon, string nextIcon, List<Item> items, List<int> counts, List<int> currents, string text)
        {
        }
    }
}
