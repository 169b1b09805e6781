namespace Acme.Market
{
    /// <summary>
    /// Goods' names and how many times they may be bought (no limit unless set).
    /// </summary>
    public class GoodsMetadata
    {
        public string Name;
        public string DisplayName;
        public int PurchaseLimit = int.MaxValue;
    }

    /// <summary>
    /// Which products a look-up takes: every box, or the boxes sold for money.
    /// </summary>
    public enum ConvertToItemType
    {
        AllLootboxes,
        IAPLootbox
    }
}
