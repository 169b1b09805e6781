using System;

namespace DefaultNamespace.AdvancedShop.Offers.Backpacks
{
    /// <summary>
    /// The player needs a bigger backpack; the flag tells whether the offer must be shown.
    /// Dispose drops the subscribers.
    /// </summary>
    public class BackpacksOfferNeed : IDisposable
    {
        public Action<bool> Execute;

        public void Dispose() => Execute = null;
    }
}
