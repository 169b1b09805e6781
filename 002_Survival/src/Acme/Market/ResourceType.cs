namespace Acme.Market
{
    /// <summary>
    /// What goods are paid with: money at the store, or dublons.
    /// </summary>
    public enum ResourceType
    {
        Money,
        Dublons
    }
}
