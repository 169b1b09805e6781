/*
 * Purchase block: fills its cells through the shared ordinary fill, with no extra counter.
 */
using System.Collections.Generic;
using Acme.Market;
using Survival.Controllers;

namespace DefaultNamespace.AdvancedShop.AdvancedShopThingsOffers
{
	public class ThingsOfferWindowPurchaseBlock : AbstractThingsOfferWindowBlock
	{
		public override IAPsType Type => IAPsType.Purchase;

		public override void Set(List<ItemForAdd> items)
		{
			SetOrdinary(items);
		}
	}
}
