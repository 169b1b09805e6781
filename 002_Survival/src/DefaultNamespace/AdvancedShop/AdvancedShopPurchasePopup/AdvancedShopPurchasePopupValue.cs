/*
 * Data for one purchase popup: its variant, header, icon, description and a callback run on close.
 */
using System;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvancedShopPurchasePopup
{
    [Serializable]
    public class AdvancedShopPurchasePopupValue
    {
        public AdvancedShopPurchasePopupType Type;
        public string Header;
        public Sprite Icon;
        public string Description;
        public Action OnClose;
    }
}
