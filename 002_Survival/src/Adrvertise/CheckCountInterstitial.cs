namespace Adrvertise
{
    /// <summary>
    /// An action that counts toward an interstitial.
    /// </summary>
    public class CheckCountInterstitial
    {
    }
}
