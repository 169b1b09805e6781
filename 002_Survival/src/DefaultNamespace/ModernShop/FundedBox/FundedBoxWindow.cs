/*
 * Draws the funded box popup: a prize row built from the container's storage, the player's
 * experience bar and the price on the buy button. Listen wires the close and buy buttons, and
 * Unlisten clears them.
 */
using System;
using Containers;
using Survival.Views.UIView;
using Survival.Widgets;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.ModernShop.FundedBox
{
    public partial class FundedBoxWindow : SlidingWindowPrefab
    {
        [Header("ScrollView : Items")] 
        [SerializeField] private UIDragContainerDisplay _items;
        
        [Header("ScrollView : texts")] 
        [SerializeField] private Text _expText;
        [SerializeField] private Slider _expSlider;
        
        [Header("ScrollView : Buttons")] 
        [SerializeField] private UISimpleButton[] _closeButtons;
        [SerializeField] private UISimpleButton _buyButton;
        [SerializeField] private Text _buyButtonText;
        

        /// <summary>
        /// Each prize before nextItem is flagged by whether the storage marks the prize before it
        /// "accepted". nextItem and every later prize are flagged false. If no uid matches, every
        /// prize uses the storage check.
        /// </summary>
        public void SetItems(IStorage storage, string nextItem)
        {
            _items.Set(storage);
            for (int i = 0, j = _items.ItemsCount; i < j; i++)
            {
                if (_items.GetValue(i, "uid") != nextItem)
                {
                    // At index 0 the key read is "prize.-1".
                    _items.SetItemParams(i, storage.Get(GetPrevItemKey(storage, i)) == "accepted");
                }
                else
                {
                    for (int a = i; a < j; a++)
                        _items.SetItemParams(a, false);
                    
                    break;
                }
            }
            SetHints();
        }
        
        private void SetHints()
        {
          
        }
        

        public void SetPrice(string txt)
        {
            _buyButtonText.text = txt;
        }

        public void SetExp(int current, int maxForLevel)
        {
            _expText.text = $"{current}/{maxForLevel}";
            // The fill is the ratio: 30 of 120 gives 0.25.
            _expSlider.value = (float)current / maxForLevel;
        }

        /// <summary>
        /// Every close button gets the same handler.
        /// </summary>
        public void Listen(Action onClose, Action onBuy)
        {
            foreach (UISimpleButton button in _closeButtons)
                button.AddClick(onClose);
            _buyButton.AddClick(onBuy);
        }

        /// <summary>
        /// Clears the close and buy buttons before the base class unlistens.
        /// </summary>
        public override void Unlisten()
        {
            foreach (UISimpleButton button in _closeButtons)
                button.Unlisten();
            
            _buyButton.Unlisten();
            
            base.Unlisten();
        }

        /// <summary>
        /// The key under which the storage keeps whether the prize before this one was given.
        /// </summary>
        private static string GetPrevItemKey(IStorage storage, int index) => $"prize.{index - 1}";
    }
}
