namespace Acme.Interfaces
{
    /// <summary>
    /// Switches the player's "no ads" status (bought with a purchase) on and off.
    /// </summary>
    public interface INoAdsStatus
    {
        /// <summary>
        /// While true, no ads are shown to the player.
        /// </summary>
        bool HasNoAds { get; set; }

        void On();

        void Off();

        void Toggle();
    }
}
