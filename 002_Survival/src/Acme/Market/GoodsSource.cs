namespace Acme.Market
{
    /// <summary>
    /// Where goods come from: bought in the store, or sold by the game itself (e.g. for a video).
    /// </summary>
    public enum GoodsSource
    {
        STORE,
        SELL
    }
}
