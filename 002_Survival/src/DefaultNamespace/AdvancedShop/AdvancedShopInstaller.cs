using DefaultNamespace.AdvancedShop.AdvanceShopPanel;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Offers;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Offers.Data;
using DefaultNamespace.AdvancedShop.AdvancedShopThingsOffers;
using DefaultNamespace.AdvancedShop.AdvancedShopWorker;
using Acme.Gui.Signals;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.TopOffers;
using DefaultNamespace.AdvancedShop.AdvancedShopMailPanel;
using DefaultNamespace.AdvancedShop.AdvancedShopPurchasePopup;
using DefaultNamespace.ModernShop.Mail;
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
		}

		private void InstallMail()
		{
			// One mail for the scene: its indexer, the manager and the shop's mail button.
			Container.Bind<MailIndexer>().AsSingle();
			Container.Bind<MailManager>().AsSingle();
			Container.BindWindow<AdvancedShopMailButtonManager, AdvancedShopMailButtonView>("Prefabs/UI/AdvancedShop/MailButton");
		}

		private void InstallPurchasePopup()
		{
			// The purchase's popup (bound with its interfaces) and the buyer that runs purchases.
			Container.BindWindow<AdvancedShopPurchasePopupManager, AdvancedShopPurchasePopupView>("Prefabs/UI/AdvancedShop/PurchasePopup");
			Container.Bind<AdvancedShopBuyer>().AsCached();
		}

		private void InstallCraftPanel()
		{
		}
	}
}
