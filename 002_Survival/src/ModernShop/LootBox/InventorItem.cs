namespace ModernShop.LootBox
{
    /// <summary>
    /// A stack in the lootbox inventory: the item, how many of it, and its tier.
    /// </summary>
    public class InventorItem
    {
        public string Item;
        public int Quantity;
        public int Tier;

        public InventorItem(string item, int quantity)
        {
            Item = item;
            Quantity = quantity;
        }
    }
}
