namespace Adrvertise
{
    /// <summary>
    /// The places an interstitial is shown at: the backpack under stress, the first entry after failing to reach the base.
    /// </summary>
    public enum AnalyticsAdvActions
    {
        BackpackStess,
        FirstEnterFailBase
    }
}
