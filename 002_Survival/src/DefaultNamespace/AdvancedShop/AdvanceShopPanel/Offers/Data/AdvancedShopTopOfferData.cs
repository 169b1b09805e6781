/*
 * Asset holding the list of top offers. Get returns the first entry whose Uid equals the given
 * uid, or null when none does. GetAll hands out the list in its stored order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.Offers.Data
{
	[CreateAssetMenu(fileName = "Top Offer Data", menuName = "Advanced Shop/New Top Offer Data")]
	public class AdvancedShopTopOfferData : ScriptableObject
	{
		[KeyValue, SerializeField] private List<AdvancedShopTopOfferValue> _data;
		
		public AdvancedShopTopOfferValue Get(string uid) => _data.Find(x => x.Uid.Equals(uid));
		public List<AdvancedShopTopOfferValue> GetAll() => _data;
	}
}
