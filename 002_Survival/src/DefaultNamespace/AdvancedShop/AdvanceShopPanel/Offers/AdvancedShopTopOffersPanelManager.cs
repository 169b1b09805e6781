/*
 * Fills the top-offers panel. On Listen, the offers manager first loads or rebuilds its saved
 * choice. Each chosen offer's uid is then looked up in the offer data asset, and the values found
 * become blocks in the view. A click on a block goes to the click handler whose Type matches the
 * block's offer type.
 */
using System.Collections.Generic;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Offers.Data;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Offers.TopOfferClicks;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.TopOffers;
using DefaultNamespace.Survival.AdditionalPanel;
using JetBrains.Annotations;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.Offers
{
	public class AdvancedShopTopOffersPanelManager : AbstractPanelManager
	{
		private readonly AdvancedShopTopOffersPanelView _view;
		
		private readonly AdvancedShopTopOfferData _data;
		private readonly AdvancedShopTopOffersManager _manager;
		private readonly List<ITopOfferClick> _clicks;
		
		public override string Uid => "AdvancedShopTopOffersPanel";
		
		public override void Listen()
		{
			_manager.Initialize();
			_view.CreateBlocks(CreateDataBlocks());
			// Must come after CreateBlocks, because ListenBlocks subscribes only to blocks already
			// in the view's list.
			_view.ListenBlocks(OnBlockClick);
		}
		
		private List<AdvancedShopTopOfferValue> CreateDataBlocks()
		{
			var blocks = new List<AdvancedShopTopOfferValue>();
			var offers = _manager.GetCurrent();
			
			foreach (var offer in offers)
			{
				// A saved uid missing from the data asset yields null here, which is skipped.
				var value = _data.Get(offer.Uid);
				if (value == null)
					continue;
				blocks.Add(value);
				
				Debug.Log($"TOP OFFER PANEL: {offer.Uid}");
			}
			
			return blocks;
		}
		
		private void OnBlockClick(AdvancedShopTopOfferValue value)
		{
			var click = _clicks.Find(x => x.Type == value.Type);
			click.Click(value.Uid);
		}
	}
}
