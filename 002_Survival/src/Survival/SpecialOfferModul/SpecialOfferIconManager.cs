using System;

namespace Survival.SpecialOfferModul
{
    /// <summary>
    /// Manages the icon of the special offer.
    /// </summary>
    public class SpecialOfferIconManager
    {
        private Action _onClick;

        public bool IsShown { get; private set; }

        public string Icon { get; private set; }

        public void ShowSpecialOfferIcon() => IsShown = true;

        public void HideSpecialOfferIcon() => IsShown = false;

        public void SetButtonListener(Action onClick) => _onClick = onClick;

        public void SetIcon(string icon) => Icon = icon;

        /// <summary>
        /// The icon pressed: runs the listener set.
        /// </summary>
        public void Click() => _onClick?.Invoke();
    }
}
