/*
 * Runs the things-offer popup. Open stores the offer, sends its text, icon and price to the view,
 * and picks the reward block for the offer's type. The view's buy and close buttons lead back to
 * OnBuy and OnClose. Both paths clear the loot-box item list and step back; buying then hands the
 * purchase to the shop helper with an analytics callback.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Market;
using Adrvertise;
using DefaultNamespace.AdvancedShop.AdvancedShopWorker;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells;
using Survival.Controllers;

namespace DefaultNamespace.AdvancedShop.AdvancedShopThingsOffers
{
	public class ThingsOfferWindowManager : AbstractWindowManager, IPopUp, IOpen<ThingsOfferWindowValue>
	{
		private readonly ThingsOfferWindowView _view;
		private readonly OnBack _onBack;
		private readonly AdvancedShopHelper _helper;
		private readonly LootBoxItems _lootBoxItems;
		private readonly AnalyticsRaft _analytics;

		private ThingsOfferWindowValue _value;

		public override void Listen()
		{
			_view.Listen(OnBuy, OnClose);
		}

		private void OnBuy()
		{
			// The window steps back and clears its items before the purchase is handed on.
			OnClose();
			_helper.BuyPurchase(_value.Purchase, () => _analytics.EmailOrShopOffers("shop", ""), null);
		}

		private void OnClose()
		{
			_lootBoxItems.Clear();
			_onBack.Do(this, true);
		}

		public void Open(ThingsOfferWindowValue value)
		{
			_value = value;
			_view.Set(value.Purchase.Header, value.Purchase.Description, value.Icon);
			_view.SetPrice(value.Purchase.Price, $"{value.OldPrice}", value.Discount);

			var itemsForAdd = GetRewards(value.Purchase);
			_view.SetBlock(value.Purchase.Type, itemsForAdd);
		}

		private ItemsForAdd GetRewards(IAPItem purchase)
		{
			// Four types look their rewards up by their enum name; a limited offer uses the daily
			// offers path instead.
			return purchase.Type switch
			{
				IAPsType.Purchase => _lootBoxItems.GetItemsForPurchase(purchase.Type.ToString()),
				IAPsType.Offer => _lootBoxItems.GetItemsForPurchase(purchase.Type.ToString()),
				IAPsType.PackDayOff => _lootBoxItems.GetItemsForPurchase(purchase.Type.ToString()),
				IAPsType.StarterPack => _lootBoxItems.GetItemsForPurchase(purchase.Type.ToString()),
				IAPsType.LimitedOffer => _lootBoxItems.GetItemsForPurchase(Paths.Daily.Offers.Offer),
			};
		}
	}
}
