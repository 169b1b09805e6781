/*
 * Shows one mail in a list: the item's icon and quantity in a slot, an active or inactive take
 * button, and an optional inventory-full or empty-mail text. The take button reports the cell's
 * place among its siblings to the listener.
 */
using System;
using Survival.Widgets.UI.Button;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.ModernShop.Mail
{
    public class MailCell : ModernShopBaseCellView
    {
        [SerializeField] private UIUpgradableResultSlot _slot;

        [SerializeField] private GameObject _activeButton;
        [SerializeField] private GameObject _nonActiveButton;
        [SerializeField] private Text _buttonText;

        [SerializeField] private Text _inventoryFullText;

        public void Set(Item item, int quantity, string name, string buttonName)
        {
            _slot.SetCount(quantity);
            _slot.Set(item.Icon);
            
            Set(name, buttonName);
        }

        private void Set(string name, string buttonName)
        {
            _buttonText.text = buttonName;
        }

        public void Set(string description)
        {
            string txt = Acme.Localization.Controllers.LocalizationManager.Instance.GetText(description);
        }

        public void SetInventoryFull(string txt, bool set)
        {
            _inventoryFullText.text = txt;
            _inventoryFullText.gameObject.SetActive(set);
        }

        /// <summary>
        /// Exactly one of the two buttons is visible.
        /// </summary>
        public void SetActive(bool isActive)
        {
            _activeButton.SetActive(isActive);
            _nonActiveButton.SetActive(!isActive);
        }
        
        public void Listen(Action<int> onTake, int index)
        {
            // Assigning OnButton replaces any earlier handler, so listening again leaves a single
            // take callback. The index is fixed at the moment Listen runs.
            _activeButton.GetComponent<UISimpleButton>().OnButton = () => { onTake(index); };
        }

        protected override void Set(Data data)
        {
        }

        /// <summary>
        /// The mail's item with its take button, active or not; a take hands back the cell's place.
        /// </summary>
        public void Set(Item item, int quantity, Action<int> onTake, string name, bool isActive)
        {
            // Passing the current label keeps the button text unchanged.
            Set(item, quantity, name, _buttonText.text);
            SetActive(isActive);
            // The index given to onTake is the cell's sibling position at this call, not
            // MailMessage.Index. Reordering the cells afterwards does not update it.
            Listen(onTake, transform.GetSiblingIndex());
        }

        /// <summary>
        /// A cell that holds no mail: its slot hidden, the text in its place.
        /// </summary>
        public void SetEmptyMail(string text)
        {
            // Hides the slot and shows the text through the inventory-full label.
            _slot.gameObject.SetActive(false);
            SetInventoryFull(text, true);
        }

        /// <summary>
        /// Shows the cell's own inventory-full text.
        /// </summary>
        public void SetInventoryFull()
        {
            SetInventoryFull(_inventoryFullText.text, true);
        }
    }
}
