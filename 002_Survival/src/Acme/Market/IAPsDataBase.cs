using System.Collections.Generic;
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
    }
}
