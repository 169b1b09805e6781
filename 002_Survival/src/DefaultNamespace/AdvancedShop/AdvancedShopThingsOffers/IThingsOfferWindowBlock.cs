/*
 * A block of the things offer window for one purchase type, which is given a list of items.
 */
using System.Collections.Generic;
using Acme.Market;
using Survival.Controllers;

namespace DefaultNamespace.AdvancedShop.AdvancedShopThingsOffers
{
    public interface IThingsOfferWindowBlock
    {
        IAPsType Type { get; }
        void Set(List<ItemForAdd> items);
    }
}
