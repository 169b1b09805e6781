namespace GoogleMobileAds.Common.Mediation.AdColony
{
    /// <summary>
    /// AdColony app options client controls native AdColony SDK to
    /// pass necessary user consent parameters in AdColony SDK calls.
    /// </summary>
    public interface IAdColonyAppOptionsClient
    {
        // Sets a string representing a GDPR privacy consent value.
        void SetGDPRConsentString(string consentString);

        // Sets whether or not GDPR is required.
        void SetGDPRRequired(bool gdprRequired);

        // Sets a unique user ID.
        void SetUserId(string userId);

        /// <summary>
        /// Sets whether the AdColony SDK runs in test mode.
        /// </summary>
        void SetTestMode(bool isTestMode);

        // Returns a string representing a GDPR privacy consent value.
        string GetGDPRConsentString();

        // Returns if GDPR is required.
        bool IsGDPRRequired();

        /// <summary>
        /// Getters matching SetUserId and SetTestMode above.
        /// </summary>
        string GetUserId();
        bool IsTestMode();
    }
}
