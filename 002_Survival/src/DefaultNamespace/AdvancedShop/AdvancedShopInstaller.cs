using System.Collections.Generic;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Offers;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Offers.Data;
using DefaultNamespace.AdvancedShop.AdvancedShopThingsOffers;
using DefaultNamespace.AdvancedShop.AdvancedShopWorker;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Survival.Views.UIView;
using Survival.Windows;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.TopOffers;
using DefaultNamespace.AdvancedShop.AdvancedShopMailPanel;
using DefaultNamespace.AdvancedShop.AdvancedShopPurchasePopup;
using DefaultNamespace.ModernShop.Mail;
using DefaultNamespace.ModernShop.FundedBox;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells;
using DefaultNamespace.AdvancedShop.AdvancedShopCraftPanel;
using ModernShop.LootBox;
using Installers;
using Survival.Controllers;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.AdvancedShop
{
	public class AdvancedShopInstaller : SimpleBaseMonoInstaller
	{
		[SerializeField] private AdvancedShopData _data;
		[SerializeField] private AdvancedShopCellPrefabs _cellPrefabs;
		[SerializeField] private AdvancedShopTopOfferData _topOffersData;

		public override void InstallBindings()
		{
			// Data and cell prefabs are bound first so the controllers created below can resolve
			// them.
			Container.BindInstance(_data).AsCached();
			Container.BindInstance(_cellPrefabs).AsCached();

			InstallTopOffers();
			InstallWorker();
			InstallPanel();
			InstallPurchasePopup();
			InstallMail();
			InstallCraftPanel();
			InstallSuperbox();
			InstallModernShop();
		}

		private void InstallTopOffers()
		{
			// Top offers and the shop manager are created eagerly and marked NonLazy so they exist
			// at scene start.
			Container.BindInstance(_topOffersData).AsCached();
			Container.BindInterfacesAndSelfTo<AdvancedShopTopOffersManager>().AsCached().NonLazy();
			Container.BindWindow<AdvancedShopTopOffersPanelManager, AdvancedShopTopOffersPanelView>("Prefabs/UI/AdvancedShop/TopOffersPanel");
		}

		private void InstallWorker()
		{
			Container.Bind<AdvancedShopHelper>().AsCached();
			// The manager resolves its dependencies from the container.
			Container.Bind<AdvancedShopManager>().AsCached().NonLazy();
		}

		private void InstallPanel()
		{
			// The shop's panel (its rubrics and cells), the cells' fillers, and the boxes it sells: loot boxes
			// (their buyer, buy window and box window) and the funded box (its prizes, purchase and window).
			Container.Bind<AdvancedShopPanelView>().FromComponentInNewPrefab(Resources.Load<AdvancedShopPanelView>("Prefabs/UI/AdvancedShop/ShopPanel")).AsSingle();
			Container.Bind<AdvancedShopPanelManager>().AsSingle();
			Container.Bind<IAdvancedShopCellsFill>().To<AdvancedShopCellsFillOrdinary>().AsSingle();
			Container.Bind<IAdvancedShopCellsFill>().To<AdvancedShopCellsFillFundedBox>().AsSingle();
			Container.Bind<IAdvancedShopCellsFill>().To<AdvancedShopFillLootBox>().AsSingle();
			Container.BindInterfacesAndSelfTo<AdvancedShopCellsFillAdditionalData>().AsSingle().NonLazy();
			Container.Bind<AdvancedShopLootBoxesBuyer>().AsSingle();
			Container.BindWindow<LootboxBuyManager, LootboxBuyWindow>("Prefabs/UI/AdvancedShop/LootboxBuyWindow");
			Container.BindWindow<LootboxManager, LootboxWindow>("Prefabs/UI/AdvancedShop/LootboxWindow");
			Container.Bind<FundedBoxContainer>().AsSingle();
			Container.BindInterfacesAndSelfTo<FundedBoxShop>().AsSingle().NonLazy();
			Container.BindWindow<FundedBoxWindowManager, FundedBoxWindow>("Prefabs/UI/AdvancedShop/FundedBoxWindow");
		}

		private void InstallMail()
		{
			// One mail for the scene: its indexer, the manager and the shop's mail button.
			Container.Bind<MailIndexer>().AsSingle();
			Container.Bind<MailManager>().AsSingle();
			Container.BindWindow<AdvancedShopMailButtonManager, AdvancedShopMailButtonView>("Prefabs/UI/AdvancedShop/MailButton");
			Container.BindWindow<AdvancedShopMailPanelManager, AdvancedShopMailPanelView>("Prefabs/UI/AdvancedShop/MailPanel");
			// The bank: the shop's panel in it, and the mail button and top offers it hides.
			Container.BindWindow<BankManager, UIBankView>("Prefabs/UI/Windows/Bank");
			Container.Bind<List<IPanel>>().FromMethod(ctx => new List<IPanel> { ctx.Container.Resolve<AdvancedShopPanelManager>() }).WhenInjectedInto<BankManager>();
			Container.Bind<IPanel>().FromMethod(ctx => ctx.MemberName == "_mailButton"
				? ctx.Container.Resolve<AdvancedShopMailButtonManager>()
				: (IPanel)ctx.Container.Resolve<AdvancedShopTopOffersPanelManager>()).WhenInjectedInto<BankManager>();
		}

		private void InstallPurchasePopup()
		{
			// The purchase's popup (bound with its interfaces) and the buyer that runs purchases.
			Container.BindWindow<AdvancedShopPurchasePopupManager, AdvancedShopPurchasePopupView>("Prefabs/UI/AdvancedShop/PurchasePopup");
			Container.Bind<AdvancedShopBuyer>().AsCached();
		}

		private void InstallCraftPanel()
		{
			// The craft window's shop tab.
			Container.Bind<AdvancedShopCraftPanelView>().FromComponentInNewPrefab(Resources.Load<AdvancedShopCraftPanelView>("Prefabs/UI/AdvancedShop/CraftPanel")).AsSingle();
			Container.BindInterfacesAndSelfTo<AdvancedShopCraftPanelManager>().AsSingle();
		}

		private void InstallSuperbox()
		{
			// The superbox: its window (opened by the key) and the prize roulette it hands over to.
			Container.BindWindow<SuperboxManager, global::Survival.Views.SuperboxWindow>("Prefabs/UI/Windows/SuperboxWindow");
			Container.Bind<SuperboxManagerBase>().FromMethod(ctx => ctx.Container.Resolve<SuperboxManager>());
			Container.BindWindow<SuperboxReceivePrizeManager, global::Survival.Views.SuperboxWindowReceivePrize>("Prefabs/UI/Windows/SuperboxReceivePrize");
		}

		private void InstallModernShop()
		{
			// The modern shop on its view, selling the market's goods, and its tab in the craft window.
			Container.Bind<ModernShop.ModernShopView>().FromComponentInNewPrefab(Resources.Load<ModernShop.ModernShopView>("Prefabs/UI/ModernShop/ModernShopView")).AsSingle();
			Container.Bind<List<Acme.Market.Goods>>().FromMethod(ctx => ctx.Container.Resolve<Plugins.Extensions.Acme.Market.Controllers.MarketProxy>().Recipes).WhenInjectedInto<ModernShop.ModernShopManager>();
			Container.Bind<ModernShop.ModernShopManager>().AsSingle();
			Container.Bind<ModernShop.ShopInCraft.ShopInCraftManager>().AsSingle();
		}
	}
}
