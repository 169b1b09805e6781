/*
 * Records shop offer events through the shared analytics manager: opening the big backpack offer,
 * and an offer bought with where it was bought.
 */
namespace Adrvertise
{
    /// <summary>
    /// The shop's events, kept by the AnalyticsManager.
    /// </summary>
    public partial class AnalyticsRaft
    {
        /// <summary>
        /// The place parameter is always "offer" here, whichever screen opened it.
        /// </summary>
        public void OnEnterBigBackpack() => _analyticsManager.TrackEvent("offer_big_backpack_enter", "place", "offer");

        /// <summary>
        /// Place and offer go together as two named parameters of one "offer_bought" event.
        /// </summary>
        public void EmailOrShopOffers(string place, string offer) => _analyticsManager.TrackEvent("offer_bought", new System.Collections.Generic.Dictionary<string, string> { { "place", place }, { "offer", offer } });
    }
}
