namespace GoogleMobileAds.Api.Mediation.Vungle
{
    /// <summary>
    /// Represents a user's consent status for 'sending data for personalized ads' for Vungle.
    /// </summary>
    public enum VungleConsent
    {
        /// <summary>Unknown consent status.</summary>
        UNKNOWN,

        /// <summary>User has granted consent.</summary>
        ACCEPTED,

        /// <summary>User has denied consent.</summary>
        DENIED,
    }
}
