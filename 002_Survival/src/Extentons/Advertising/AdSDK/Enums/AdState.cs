namespace Extentons.Advertising.AdSDK.Enums
{
    /// <summary>
    /// How an app wall's interstitial ended: Complete when it was shown and closed, Failed when none
    /// could be shown.
    /// </summary>
    public enum AdState
    {
        Complete,
        Failed
    }
}
