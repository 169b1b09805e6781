/*
 * Relays a banner's button click to one listener, passing the banner's Type, so that a single
 * handler can serve every banner.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;

namespace DefaultNamespace.ModernShop.Banners
{
    public class ModernShopBanner : MonoBehaviour
    {
        [SerializeField] protected UISimpleButton _button;
        
        public ModernShopBannerType Type;

        private Action<ModernShopBannerType> _click;

        public virtual void Listen(Action<ModernShopBannerType> onClick)
        {
            _click = onClick;
            // Each Listen call adds another subscription, so calling it twice makes one click run
            // the handler twice.
            _button.onClick += OnClick;
        }
        
        private void OnClick()
        {
            _click?.Invoke(Type);
        }

        private void OnDestroy()
        {
            if (_button != null)
                _button.onClick = null;
        }
    }
}
