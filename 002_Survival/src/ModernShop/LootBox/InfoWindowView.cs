/*
 * Shows a loot box's name and the icons and counts of its items in a sliding window, using the
 * slot children under the items root as a fixed pool. The pool is gathered once, on the first
 * SetBox, and each later SetBox refills it in child order from the box's item list. The close
 * buttons all forward to the one callback given to Listen, and Unlisten detaches them again.
 */
using System;
using System.Collections.Generic;
using DefaultNamespace.AdvancedShop;
using Survival.Widgets.UI.Button;
using Survival.Widgets.UI.Cells_Controllers;
using UnityEngine;
using UnityEngine.UI;

namespace ModernShop.LootBox
{
    public class InfoWindowView : Survival.Views.UIView.SlidingWindowPrefab
    {
        /// <summary>
        /// Static, so the first instance to gather its slots sets it from its first child's name,
        /// and every window after that shares the value.
        /// </summary>
        public static string DefaultBackSlot;
        
        [SerializeField] private Text _headerText;
        [SerializeField] private Image _icon;
        [SerializeField] private Transform _itemsRoot;
        [SerializeField] private UISimpleButton[] _closeButtons;
        [SerializeField] private GameObject _locker;
        
        private ModernShop.LootBox.Data.LootboxData _data;
        private Action _onOpen;
        private bool _openActive;
        private UIHideSlot[] _slots;
        
        public void Listen(Action onClose)
        {
            foreach (var closeButton in _closeButtons)
                closeButton.Listen(onClose);
        }
        
        public override void Unlisten()
        {
            foreach (var closeButton in _closeButtons)
                closeButton.Unlisten();
        }

        public void SetBox(ModernShop.LootBox.Data.LootboxData data)
        {
            _data = data;
            _headerText.text = data.Name;
            SetItems();
        }
        
        /// <summary>
        /// With no locker assigned, both the locker and the open flag stay as they are; otherwise
        /// showing the locker marks opening as not active.
        /// </summary>
        public void SetLockButton(bool on)
        {
            if (_locker == null)
                return;

            _locker.SetActive(on);
            _openActive = !on;
        }
        
        private void SetItems()
        {
            if (_slots == null)
                InitialiseItems();

            // Slot i is filled from item i of the box, so the order of children under the items
            // root sets the display order.
            for (int i = 0; i < _slots.Length; i++)
            {
                try
                {
                    UIHideSlot lControllerSlot = _slots[i];

                    lControllerSlot.Set(_data.Items[i].Icon);

                    lControllerSlot.SetCount(_data.Items[i].Count);
                }
                catch (ArgumentOutOfRangeException e) {}
            }
        }
        
        private void InitialiseItems()
        {
            _slots = new UIHideSlot[] { };
            
            if (DefaultBackSlot == null)
                DefaultBackSlot = _itemsRoot.GetChild(0).gameObject.name;

            List<UIHideSlot> lList = new List<UIHideSlot>();

            // Every child must carry a UIHideSlot, because each one is cleaned as it is collected
            // so that all slots start empty before the first fill.
            for (int i = 0; i < _itemsRoot.childCount; i++)
            {
                lList.Add(_itemsRoot.GetChild(i).GetComponent<UIHideSlot>());
            
                lList[i].Clean();
            }
            
            _slots = lList.ToArray();
        }
    }
}
