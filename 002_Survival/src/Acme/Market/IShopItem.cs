namespace Acme.Market
{
    /// <summary>
    /// Something goods hold: a product of the store.
    /// </summary>
    public interface IShopItem
    {
    }
}
