/*
 * Click handler for ProVersion offers, which the panel manager finds through Type; Click only
 * writes a log line and ignores the uid.
 */
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Offers.Data;
using JetBrains.Annotations;
using UnityEngine;
using Acme.Gui.Controllers;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.Offers.TopOfferClicks
{
	public class TopOfferClickOnProVersion : ITopOfferClick
	{
		private readonly WindowsController _windows;
		
		public AdvancedShopTopOfferType Type => AdvancedShopTopOfferType.ProVersion;
		
		public void Click(string uid)
		{
			Debug.Log("TOP OFFERS: ON PRO VERSION");
		}
	}
}
