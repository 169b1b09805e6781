using System;
using System.Collections.Generic;
using Acme.Merchant;

namespace Acme.Market
{
    /// <summary>
    /// A product of the store as the game's data describes it: its market uid, the slot it is sold
    /// in, what the buyer gets, its default price and its discounts.
    /// </summary>
    [Serializable]
    public class IAPItem
    {
        public string Uid;
        public IAPsType Type;
        public List<Valuable> Rewards = new List<Valuable>();

        /// <summary>
        /// The price shown while the store gives none, e.g. "0.99".
        /// </summary>
        public string Price;

        public PriceData ValueData = new PriceData();
        public Stocks Stocks;

        [Serializable]
        public class PriceData
        {
            public float Value;
            public string Currency;
        }

        /// <summary>
        /// The product's title and text in its window.
        /// </summary>
        public string Header;
        public string Description;

        /// <summary>
        /// What the product gives (its rewards), each with the experience it holds.
        /// </summary>
        public List<Valuable> Values => Rewards;

        /// <summary>
        /// The product's info (the product itself), and its id (its uid).
        /// </summary>
        public IAPItem Info => this;

        public string Id => Uid;

        /// <summary>
        /// The price with its currency, as the store signs it.
        /// </summary>
        public string SignedPrice => Price;

        /// <summary>
        /// The product's id in the store, and its price in millionths.
        /// </summary>
        public string SKU => Uid;

        public long DefaultPriceMicros => (long)(ValueData.Value * 1000000);

        /// <summary>
        /// The product's uid, the thing it sells (its first reward) and its price (amount and currency), under
        /// the offers' names.
        /// </summary>
        public string uid { get => Uid; set => Uid = value; }

        public string itemId
        {
            get => SItemId;
            set => Rewards = new List<Valuable> { new Valuable { Type = ValuableType.Item, Name = value, Amount = 1 } };
        }

        public string SItemId => Rewards.Count > 0 ? Rewards[0].Name : null;

        public Price price
        {
            get => new Price { count = (int)ValueData.Value, id = ValueData.Currency, type = Type.ToString() };
            set
            {
                ValueData.Value = value.count;
                ValueData.Currency = value.id;
            }
        }

        /// <summary>
        /// The product as its window shows it (its description, picture and price).
        /// </summary>
        public IAPItem ViewInfo => this;

        public string ImagePath;

        /// <summary>
        /// The thing the product sells is its first reward (SItemId), the bonus its second, and the
        /// rewards after those are additional bonuses.
        /// </summary>
        public int Quantity => Rewards.Count > 0 ? Rewards[0].Amount : 0;

        public string BonusItem => Rewards.Count > 1 ? Rewards[1].Name : null;

        public int BonusQuantity => Rewards.Count > 1 ? Rewards[1].Amount : 0;

        public IEnumerable<Valuable> AdditionalBonusItems => Rewards.GetRange(Math.Min(2, Rewards.Count), Math.Max(0, Rewards.Count - 2));

        /// <summary>
        /// The moment (Unix seconds) the product's free coins come back.
        /// </summary>
        public int FreeAt;

        /// <summary>
        /// The group the product is counted in (its exchange): the product itself.
        /// </summary>
        public IAPItem Group => this;

        public IAPItem Data => this;
    }
}
