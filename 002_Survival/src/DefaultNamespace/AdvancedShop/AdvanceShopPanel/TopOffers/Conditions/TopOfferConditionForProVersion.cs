/*
 * Condition for ProVersion offers that logs and returns false, so this condition never disables an
 * offer of this type.
 */
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Offers.Data;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.TopOffers.Conditions
{
	public class TopOfferConditionForProVersion : ITopOfferCondition
	{
		public AdvancedShopTopOfferType Type => AdvancedShopTopOfferType.ProVersion;
		public bool IsDisable(string uid)
		{
			Debug.Log("TOP OF CONDITION: ON PRO VERSION");
			return false;
		}
	}
}
