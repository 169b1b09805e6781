/*
 * Popup block for an ordinary result: it sets the value's icon sprite and description text, and
 * does not use the header.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.AdvancedShop.AdvancedShopPurchasePopup
{
    public class AdvancedShopPurchasePopupOrdinaryBlock : AbstractAdvancedShopPurchasePopupBlock
    {
        [SerializeField] private Image _icon;
        [SerializeField] private Text _description;

        public override void Set(AdvancedShopPurchasePopupValue value)
        {
            _icon.sprite = value.Icon;
            _description.text = value.Description;
        }
    }
}
