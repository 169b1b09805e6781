using Spreadsheets.Time;
using State.Entities;

namespace DefaultNamespace.TimeOffers
{
    public class TimeOfferHelper
    {
        private readonly BaseTimeProvider _timeProvider;

        public long GetRemainingTime(TimeOffer offer)
        {
            // Milliseconds left: unlock time plus duration minus now. Goes negative once the offer
            // has expired, e.g. 1000 + 500 - 1700 = -200.
            return offer.ActivateTime + offer.Duration - _timeProvider.GetConvertedTimestampMilliseconds();
        }

        private readonly TimeOffersGraphics _graphics;

        /// <summary>
        /// The window prefab name for an offer key, or null when the key has no graphic.
        /// </summary>
        public string GetWindowByKey(string key) => _graphics.Get(key)?.WindowName;

        /// <summary>
        /// The first item a purchase offer gives; a plain offer shows its own icon, once.
        /// </summary>
        public global::TimeOffers.GameItem GetItemToSetIcon(TimeOffer offer) =>
            offer is global::TimeOffers.TimeOfferIap iap ? iap.BaseGameItems[0] : new global::TimeOffers.GameItem { Key = offer.Icon, Count = 1 };

        public string GetItemIcon(global::TimeOffers.GameItem item) => item.Key;

        public int GetItemCount(global::TimeOffers.GameItem item) => item.Count;

        /// <summary>
        /// The products of the time offers running now.
        /// </summary>
        public System.Collections.Generic.List<Acme.Market.IAPItem> ActiveTimeOfferHelper { get; } = new System.Collections.Generic.List<Acme.Market.IAPItem>();
    }
}
