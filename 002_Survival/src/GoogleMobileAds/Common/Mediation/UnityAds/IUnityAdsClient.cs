namespace GoogleMobileAds.Common.Mediation.UnityAds
{
    /// <summary>
    /// Unity Ads client passes the user's GDPR consent to the native SDK.
    /// </summary>
    public interface IUnityAdsClient
    {
        /// <summary>
        /// Sets consented value.
        /// </summary>
        /// <param name="consent">User consent.</param>
#region Client api
        void SetGDPRConsentMetaData(bool consent);
#endregion
    }
}
