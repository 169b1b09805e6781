/*
 * Shows the popup block that matches a value's type and wires the OK button of every block to one
 * close action. The manager calls ShowBlock after the window opens and calls Listen once. Unlisten
 * clears each block's handlers before the base window's own.
 */
using System;
using DefaultNamespace.AdvancedShop.AdvancedShopPurchasePopup;
using Survival.Views.UIView;
using System.Collections.Generic;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvancedShopPurchasePopup
{
    public class AdvancedShopPurchasePopupView : SlidingWindowPrefab
    {
        [SerializeField] private List<AbstractAdvancedShopPurchasePopupBlock> _blocks;

        /// <summary>
        /// Each block whose Type equals the value's is activated and filled, and every other block
        /// is deactivated, so two blocks of one type would both show.
        /// </summary>
        public void ShowBlock(AdvancedShopPurchasePopupValue value)
        {
            foreach (AbstractAdvancedShopPurchasePopupBlock block in _blocks)
            {
                if (block.Type == value.Type)
                {
                    block.gameObject.SetActive(true);
                    block.Set(value);
                    continue;
                }
                
                block.gameObject.SetActive(false);
            }
        }

        public void Listen(Action onClose)
        {
            foreach (AbstractAdvancedShopPurchasePopupBlock block in _blocks)
            {
                block.Listen(onClose);
            }
        }
        
        /// <summary>
        /// Block handlers are cleared before base.Unlisten.
        /// </summary>
        public override void Unlisten()
        {
            foreach (AbstractAdvancedShopPurchasePopupBlock block in _blocks)
            {
                block.Unlisten();
            }
            
            base.Unlisten();
        }
    }
}
