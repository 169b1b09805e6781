namespace GoogleMobileAds.Common.Mediation.IronSource
{
    /// <summary>
    /// IronSource client controls native IronSource SDK to
    /// pass necessary user consent parameters in IronSource SDK calls.
    /// </summary>
    public interface IIronSourceClient
    {
        /// <summary>
        /// Sets consent of user.
        /// </summary>
        /// <param name="consent">User consent.</param>
#region Client api
        void SetConsent(bool consent);
#endregion
    }
}
