/*
 * Base for one purchase popup block: a Type the view matches against, and an OK button that runs
 * the close action it is given.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvancedShopPurchasePopup
{
    public abstract class AbstractAdvancedShopPurchasePopupBlock : MonoBehaviour
    {
        public AdvancedShopPurchasePopupType Type;
        [SerializeField] private UISimpleButton _okButton;
        
        public abstract void Set(AdvancedShopPurchasePopupValue value);

        public void Listen(Action onClose)
        {
            // Each Listen call adds one more handler, so calling it twice runs onClose twice per
            // click.
            _okButton.onClick += () => { onClose(); };
        }

        public void Unlisten()
        {
            // Clears every handler on the button at once, not only those added by Listen.
            _okButton.onClick = null;
        }
    }
}
