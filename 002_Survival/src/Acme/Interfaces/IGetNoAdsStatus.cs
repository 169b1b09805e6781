namespace Acme.Interfaces
{
    /// <summary>
    /// Reads whether the player is free of ads.
    /// </summary>
    public interface IGetNoAdsStatus
    {
        bool HasNoAds { get; }
    }
}
