namespace Acme.Market
{
    /// <summary>
    /// The store's product identifiers; AdMobController holds one but reads nothing from it.
    /// </summary>
    public class Identifiers
    {
    }
}
