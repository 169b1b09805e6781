using System;
using Acme.Gui.Controllers;

namespace DefaultNamespace.AdvancedShop.Offers.Keys
{
    public class KeyOfferListener : IDisposable
    {
        private readonly KeyOfferNeed _keyOfferNeed;
        private readonly WindowsController _windows;
    
        /// <summary>
        /// Opens the window registered under "SD_NO_KEYS" whenever a key offer is needed.
        /// </summary>
        private void OnNeed()
        {
            _windows.Open("SD_NO_KEYS");
        }

        /// <summary>
        /// Unsubscribes only when the signal was injected, so disposing without one does not throw.
        /// </summary>
        public void Dispose()
        {
            if (_keyOfferNeed != null)
                _keyOfferNeed.Execute -= OnNeed;
        }

        /// <summary>
        /// Listens to the need from its creation (the lost constructor's part).
        /// </summary>
        [Zenject.Inject]
        private void Listen() => _keyOfferNeed.Execute += OnNeed;
    }
}
