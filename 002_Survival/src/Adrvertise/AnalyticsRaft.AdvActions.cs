namespace Adrvertise
{
    /// <summary>
    /// An advert's moment (where an interstitial was asked for).
    /// </summary>
    public partial class AnalyticsRaft
    {
        public void AdvAction(AnalyticsAdvActions action) => _analyticsManager.TrackEvent("adv_action", "action", action.ToString());
    }

    public enum AnalyticsAdvActions
    {
        BackpackStess,
        FirstEnterFailBase
    }
}
