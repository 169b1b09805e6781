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

        public void SetActive(bool isActive)
        {
            _activeButton.SetActive(isActive);
            _nonActiveButton.SetActive(!isActive);
        }
        
        public void Listen(Action<int> onTake, int index)
        {
            _activeButton.GetComponent<UISimpleButton>().OnButton = () => { onTake(index); };
        }

        protected override void Set(Data data)
        {
        }
    }
}
