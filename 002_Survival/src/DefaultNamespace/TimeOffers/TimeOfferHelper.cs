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
    }
}
