using Acme.Merchant;

namespace Acme.Market
{
    /// <summary>
    /// A product as the market offers it for a purchase: its uid, what it gives, its price and
    /// where it comes from.
    /// </summary>
    public class Goods
    {
        public Goods(IAPItem item, string price)
        {
            Uid = item.Uid;
            ProductId = item.Uid;
            TypeId = item.Type.ToString();
            Rewards = item.Rewards.ToArray();
            PriceOne = price;
        }

        public string Uid { get; }

        /// <summary>
        /// The product's id in the store.
        /// </summary>
        public string ProductId { get; }

        /// <summary>
        /// The product's slot by name, e.g. "Shop".
        /// </summary>
        public string TypeId { get; }

        public Valuable[] Rewards { get; }

        /// <summary>
        /// The price of one, formatted for showing.
        /// </summary>
        public string PriceOne { get; }

        public GoodsSource Source { get; set; } = GoodsSource.STORE;
    }
}
