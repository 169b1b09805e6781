using GoogleMobileAds.Api.Mediation.Vungle;

namespace GoogleMobileAds.Common.Mediation.Vungle
{
    /// <summary>
    /// Vungle client controls native Vungle SDK to
    /// pass necessary user consent parameters in Vungle SDK calls.
    /// </summary>
    public interface IVungleClient
    {
        /// <summary>
        /// Updates consent status without a consent message version.
        /// </summary>
        void UpdateConsentStatus(VungleConsent consentStatus);

        /// <summary>
        /// Also passes the version of the consent message the user saw.
        /// </summary>
        void UpdateConsentStatus(VungleConsent consentStatus, string consentMessageVersion);

        VungleConsent GetCurrentConsentStatus();

        string GetCurrentConsentMessageVersion();
    }
}
