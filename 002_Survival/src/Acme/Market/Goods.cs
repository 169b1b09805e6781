using Acme.Merchant;

namespace Acme.Market
{
    /// <summary>
    /// A product as the market offers it for a purchase: its uid, what it gives, its price and
    /// where it comes from.
    /// </summary>
    public class Goods
    {
        private int _count;

        public Goods(IAPItem item, string price)
        {
            Item = item;
            Uid = item.Uid;
            ProductId = item.Uid;
            TypeId = item.Type.ToString();
            Rewards = item.Rewards.ToArray();
            PriceOne = price;
        }

        /// <summary>
        /// The product as the game's data describes it.
        /// </summary>
        public IAPItem Item { get; }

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

        /// <summary>
        /// Whether the goods run out: limited goods have a count that buying lowers.
        /// </summary>
        public Availability Availability { get; set; }

        /// <summary>
        /// True once limited goods have none left; unlimited goods are never empty.
        /// </summary>
        public bool IsEmpty => Availability != Availability.Unlimited && _count <= 0;

        /// <summary>
        /// Adds to (or, with a negative change, takes from) the count left; it never goes below 0.
        /// </summary>
        public void ChangeCount(int change)
        {
            _count = System.Math.Max(0, _count + change);
        }

        /// <summary>
        /// Whether the goods can be bought now, their name and limits, and their title.
        /// </summary>
        public bool Active = true;

        public GoodsMetadata Metadata => _metadata ??= new GoodsMetadata { Name = Item?.Header ?? Uid, DisplayName = Item?.Header ?? Uid };

        private GoodsMetadata _metadata;

        public string Title => Metadata.Name;

        /// <summary>
        /// What the goods cost: the product, whose price, currency and discounts the market reads.
        /// </summary>
        public IAPItem Money => Item;

        /// <summary>
        /// The product's slot, and the dublons that the given number of these goods gives.
        /// </summary>
        public IAPsType Type => Item.Type;

        public int GetReward(int count) => count * System.Linq.Enumerable.Sum(Rewards, r => r.Type == ValuableType.Dublons ? r.Amount : 0);

        /// <summary>
        /// The price of one as a number (the product's default value when the price isn't one).
        /// </summary>
        public decimal decCost => decimal.TryParse(PriceOne, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var cost) ? cost : (decimal)Item.ValueData.Value;

        /// <summary>
        /// The price of one and its currency.
        /// </summary>
        public (decimal Amount, string Currency) Cost => (decCost, Item.ValueData.Currency);

        /// <summary>
        /// Goods the shop makes itself: their uid, the product they hold, their data (a timer's minutes), what
        /// they are paid with, and whether they are used up.
        /// </summary>
        public Goods(string uid, System.Collections.Generic.List<IShopItem> items = null, string data = null, ResourceWithConditions conditions = null, bool isDead = false)
        {
            Uid = uid;
            ProductId = uid;
            Item = items == null ? null : System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<IAPItem>(items));
            TypeId = Item?.Type.ToString();
            Rewards = Item?.Rewards.ToArray() ?? new Valuable[0];
            PriceOne = Item?.Price;
            Data = data;
            _conditions = conditions;
            IsDead = isDead;
        }

        public string Data;
        public string Text;
        public bool IsDead;

        /// <summary>
        /// What the goods are paid with (dublons or money), and the resource given instead of their own.
        /// </summary>
        public ResourceWithConditions ResourceConditions => _conditions ??= new ResourceWithConditions { ResourceType = Item != null && Item.Dublons > 0 ? ResourceType.Dublons : ResourceType.Money };

        private ResourceWithConditions _conditions;
        public ResourceWithConditions.Amount ReplaceResource;

        /// <summary>
        /// The goods can be bought: active and not used up.
        /// </summary>
        public bool Check => Active && !IsDead;
    }
}
