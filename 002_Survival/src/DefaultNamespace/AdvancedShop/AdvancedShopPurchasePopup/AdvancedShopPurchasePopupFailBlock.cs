/*
 * Popup block for a failed purchase: it shows only the value's description text and leaves the
 * icon aside.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.AdvancedShop.AdvancedShopPurchasePopup
{
    public class AdvancedShopPurchasePopupFailBlock : AbstractAdvancedShopPurchasePopupBlock
    {
        [SerializeField] private Text _description;

        public override void Set(AdvancedShopPurchasePopupValue value)
        {
            _description.text = value.Description;
        }
    }
}
