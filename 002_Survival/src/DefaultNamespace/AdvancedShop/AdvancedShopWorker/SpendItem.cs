namespace DefaultNamespace.AdvancedShop.AdvancedShopWorker
{
    /// <summary>
    /// A thing and how many of it.
    /// </summary>
    public class SpendItem
    {
        public string itemName;
        public int quantity;
    }
}
