using DefaultNamespace.TimeOffers;

namespace TimeOffers
{
    /// <summary>
    /// A time offer sold as a store purchase: the items it gives, its end time and the purchase's key.
    /// </summary>
    public class TimeOfferIap : TimeOffer
    {
        public GameItem[] BaseGameItems;
        public long _endTime;
        public string TimeOfferBehaviorKey;
        public string IapItemKey;

        public override long GetEndTime() => _endTime;

        public override string GetTimeOfferBehaviorKey() => TimeOfferBehaviorKey;
    }
}
