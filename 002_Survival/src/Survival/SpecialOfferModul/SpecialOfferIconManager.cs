using System;

namespace Survival.SpecialOfferModul
{
    /// <summary>
    /// Manages the icon of the special offer.
    /// </summary>
    public class SpecialOfferIconManager
    {
        public void ShowSpecialOfferIcon() { }

        public void HideSpecialOfferIcon() { }

        public void SetButtonListener(Action onClick) { }

        public void SetIcon(string icon) { }
    }
}
