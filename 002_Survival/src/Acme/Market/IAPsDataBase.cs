using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Acme.Market
{
    /// <summary>
    /// The game's list of store products.
    /// </summary>
    [CreateAssetMenu(menuName = "Acme/Market/IAPsDataBase")]
    public class IAPsDataBase : ScriptableObject
    {
        public List<IAPItem> Items = new List<IAPItem>();

        public List<IAPItem> GetItems() => Items;

        public List<IAPItem> IAPItems => Items;

        public List<IAPItem> GetIAPs() => Items;

        /// <summary>
        /// The product with this market uid, or null.
        /// </summary>
        public IAPItem GetMarketUid(string uid)
        {
            return Items.Find(x => x.Uid == uid);
        }

        /// <summary>
        /// The products sold in this slot, in list order.
        /// </summary>
        public List<IAPItem> Find(IAPsType type)
        {
            return Items.FindAll(x => x.Type == type);
        }

        /// <summary>
        /// The newbie offers, each with the resources it answers.
        /// </summary>
        public NewbieOffers Offers = new NewbieOffers();

        [System.Serializable]
        public class NewbieOffers
        {
            public Offers.ManyItemOffer.Data.Need Gold50KNewbieOffer, Gold250KNewbieOffer, Gold4MNewbieOffer, Gold15MNewbieOffer,
                Mana600NewbieOffer, Cash2AndKitNewbieOffer, Cash6MNewbieOffer, Cash25MNewbieOffer, MegaKit99NewbieOffer,
                RelicKitNewbieOffer, VipChest5M4DNewbieOffer, CardKitNewbieOffer, Furniture25NewbieOffer, LifeStone50NewbieOffer,
                BuildingKitNewbieOffer, AnyKitNewbieOffer, GreatBook50NewbieOffer, BigBook25NewbieOffer, Game3NewbieOffer,
                Game50NewbieOffer, Game300NewbieOffer;
        }

        public IAPItem GetProductById(string uid) => GetMarketUid(uid);

        /// <summary>
        /// The products as goods to buy.
        /// </summary>
        public IAPsMetadata Metadata => new IAPsMetadata(this);

        public class IAPsMetadata
        {
            private readonly IAPsDataBase _data;

            public IAPsMetadata(IAPsDataBase data) => _data = data;

            private Goods Goods(IAPItem item) => item == null ? null : new Goods(item, item.Price);

            public Goods Find(string uid) => Goods(_data.GetMarketUid(uid));

            public Goods Find(System.Predicate<Goods> match) => _data.Items.ConvertAll(Goods).Find(match);

            public Goods Find(ConvertToItemType type, string uid) => FindAll(type).ConvertAll(Goods).Find(x => x.Uid == uid);

            public List<IAPItem> FindAll(ConvertToItemType type) =>
                _data.Items.FindAll(x => x.Type == IAPsType.Lootbox && (type == ConvertToItemType.AllLootboxes || !string.IsNullOrEmpty(x.Price)));
        }

        /// <summary>
        /// The products by uid.
        /// </summary>
        public Dictionary<string, IAPItem> Tuples => Items.ToDictionary(i => i.Uid);
    }
}
