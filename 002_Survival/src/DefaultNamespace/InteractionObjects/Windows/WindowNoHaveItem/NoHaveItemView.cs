/*
 * A sliding popup listing items the player lacks. SetItems fills each slot with an item's icon and
 * count and shows its name through LocalizationManager, and Listen hooks the given action to every
 * close button.
 */
using System;
using Acme.Localization.Controllers;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Acme.Gui.Signals;

namespace DefaultNamespace.InteractionObjects.Windows.WindowNoHaveItem
{
    public class NoHaveItemView : SlidingWindowPrefab
    {
        [Inject] private LocalizationManager _localization;

        [SerializeField] private UIUpgradableResultSlot[] _slots;
        [SerializeField] private Text[] _slotForNames;
        [SerializeField] private UISimpleButton[] _onCloseButtons;

        public void Listen(Action onClose)
        {
            foreach (var onCloseButton in _onCloseButtons) onCloseButton.OnButton += onClose;
        }

        /// <summary>
        /// Items and quantity are matched by index and must be no longer than the slot and name
        /// arrays, or indexing throws. Slots past the item count keep whatever they showed before.
        /// </summary>
        public void SetItems(Item[] items, int[] quantity)
        {
            for (var i = 0; i < items.Length; i++)
            {
                _slots[i].Set(items[i].Icon, quantity[i]);
                _slotForNames[i].text = _localization.Get(items[i].Name);
            }
        }

        public override void Unlisten()
        {
            foreach (var onCloseButton in _onCloseButtons) onCloseButton.OnButton -= Close;
        }

        /// <summary>
        /// Closes the popup as a close button does.
        /// </summary>
        public void Close() => Hide();

        /// <summary>
        /// The exchange the popup shows: the counts and pictures of what is missing, and the back button.
        /// </summary>
        public Text[] texts = new Text[2];
        public Image[] icons = new Image[2];
        public GameObject exchange;
        public SignalButton backButton;
    }
}
