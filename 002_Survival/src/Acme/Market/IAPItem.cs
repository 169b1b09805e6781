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
    public class IAPItem : IShopItem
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

        public IAPItem()
        {
        }

        /// <summary>
        /// A product the shop makes itself: its uid, how it is given and the thing it gives.
        /// </summary>
        public IAPItem(string uid, SaleType saleType, Things.Models.Item item)
        {
            Uid = uid;
            SaleType = saleType;
            Rewards.Add(new Valuable { Type = ValuableType.Item, Name = item.Uid, Amount = System.Math.Max(1, item.Amount) });
        }

        /// <summary>
        /// How the product is paid (at the store, in dublons or by an ad), how it is given, and its kind of pack.
        /// </summary>
        public Purchasing.Model Model;
        public SaleType SaleType;
        public IAPType IapType;

        /// <summary>
        /// The price in dublons of a product not paid at the store (its value), 0 for one paid at the store.
        /// </summary>
        public float Dublons => Model == Purchasing.Model.Consumable ? 0 : ValueData.Value;

        /// <summary>
        /// The product's price text as the store shows it.
        /// </summary>
        public string String => Price;

        /// <summary>
        /// The things the product gives (its item rewards), each with its count.
        /// </summary>
        public List<Survival.Controllers.ItemForAdd> ThingsForIAPBuy =>
            Rewards.FindAll(r => r.Type == ValuableType.Item).ConvertAll(r => new Survival.Controllers.ItemForAdd(r.Name, r.Amount));

        /// <summary>
        /// A gems pack's one thing and its count; the thing the product sells.
        /// </summary>
        public Survival.Controllers.ItemForAdd Gems => ThingsForIAPBuy.Count > 0 ? ThingsForIAPBuy[0] : null;

        public Things.Models.Item Item => SItemId == null ? null : Things.Models.Items.Instance.GetOrNull(SItemId);

        /// <summary>
        /// The goods the product shows beside it, each checked before the product can be bought.
        /// </summary>
        public List<IAPItem> OnlyDataShopMarketItems = new List<IAPItem>();

        /// <summary>
        /// How long the mail of an auto sale keeps the product before deleting it.
        /// </summary>
        public int AutoDeleteSeconds;

        public TimeSpan TimeAutoDelete => TimeSpan.FromSeconds(AutoDeleteSeconds);
    }
}
