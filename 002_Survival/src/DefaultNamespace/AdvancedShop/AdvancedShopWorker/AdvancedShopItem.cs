using Acme.Market;

namespace DefaultNamespace.AdvancedShop.AdvancedShopWorker
{
    /// <summary>
    /// A shop item: the product it sells, with the thing it gives and its price.
    /// </summary>
    public class AdvancedShopItem
    {
        public ShopProduct Product;

        public class ShopProduct
        {
            public string Uid;
            public string SItemId;
            public Price Price;
        }
    }

    /// <summary>
    /// A shop item with the arguments its purchase goes with (its product's uid).
    /// </summary>
    public class AdvancedShopWithArguments
    {
        public AdvancedShopItem ShopItem;
        public string ShopArguments;
    }
}
