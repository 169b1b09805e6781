/*
 * Runs the big backpack offer pop-up. Listen connects the buy route, the back signal and the view
 * buttons. Show sends an analytics event, fills the texts and the cost, and calls
 * BoughtBigBackpackBefore on every show. Buying goes through the shop helper and closes the
 * pop-up. Closing it without buying returns to the window that was open before.
 */
using System.Linq;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Localization.Controllers;
using Adrvertise;
using Containers.Controllers;
using DefaultNamespace.AdvancedShop.AdvancedShopWorker;
using DefaultNamespace.AdvancedShop.Offers.Data;
using Survival.Drag.PlayerBackpacks;

namespace DefaultNamespace.AdvancedShop.Offers.Backpacks.BigBackpackWindow
{
	public class BigBackpackOfferWindowManager : AbstractWindowManager, IPopUp
	{
		private readonly BigBackpackOfferWindowView _view;
		private readonly OffersData _offersData;
		private readonly AdvancedShopHelper _advancedShopHelper;
		private readonly Acme.Gui.Signals.OnBack _onBack;
		private readonly AdvancedShopManager _advancedShopManager;
		private readonly AnalyticsRaft _analytics;

		public override void Listen()
		{
			// Purchases that come in through the shop manager for this uid run the same OnBuy as
			// the view's buy button.
			_advancedShopManager.Listen(Uids.BuyBigBackpackOffer, OnBuy);
			_onBack?.AddListener(OnClose);
			_view.Listen(OnClose, OnBuy);
		}

		public override void Show()
		{
			_analytics.OnEnterBigBackpack();
			Set();
			SetCost();
			_offersData.BoughtBigBackpackBefore();
		}

		private void Set()
		{
			_view.Set(LocalizationManager.Instance.Translate("Offers/BigBackpack", "Offer1_header"),
				LocalizationManager.Instance.Translate("Offers/BigBackpack", "Offer1_description"));
		}

		private void OnBuy()
		{
			_advancedShopHelper.Buy(Uids.BuyBigBackpackOffer);
			// Unlike OnClose, a purchase does not reopen the previous window.
			Close();
		}

		private void OnClose()
		{
			Close();
			AdvancedShopHelper.ShowBeforeWindow(WindowsController);
		}

		private void SetCost()
		{
			RewardValue reward =
				TechnicalProfileStorage.Profile.CacheData.BigBackpackOffer
						.Cost
					.FirstOrDefault();
			// With no cost entry, the cost text keeps whatever it showed before.
			if (reward == null)
				return;
			// Uses only the first cost entry. Funded resources get a plain space after the amount.
			// Any other reward type gets an open rich-text size tag that shrinks the text after
			// it.
			_view.SetCost(reward.Value.ToString().EasyUnitConvert() +
				(reward.Reward == LootBoxesResourceType.ResourcesInFunded
					? " "
					: " <size=60%>"));
		}
	}
}
