using System;

namespace DefaultNamespace.AdvancedShop.Offers.Keys
{
    /// <summary>
    /// The player needs a key: whoever holds the offer subscribes to Execute, whoever finds the
    /// need calls it.
    /// </summary>
    public class KeyOfferNeed
    {
        public Action Execute;
    }
}
