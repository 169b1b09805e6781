using DefaultNamespace.AdvancedShop.AdvanceShopPanel;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Offers;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Offers.Data;
using DefaultNamespace.AdvancedShop.AdvancedShopThingsOffers;
using DefaultNamespace.AdvancedShop.AdvancedShopWorker;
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
			var topOffersController = new TopOffersController(MonoDI, _topOffersData);

			Container.BindInstance(topOffersController).AsCached().NonLazy();
		}

		private void InstallWorker()
		{
			Container.Bind<AdvancedShopHelper>().AsCached();
			// The manager takes the container itself and resolves its dependencies from it.
			Container.BindInstance(new AdvancedShopManager(Container)).AsCached().NonLazy();
		}

		private void InstallPanel()
		{
			Container.Bind<AdvancedShopWindow>().FromNew().AsCached();
			Container.Bind<MainAdvancePanel>().FromNew().AsCached();
			Container.Bind<AdvancedSubTabController>().FromNew().AsCached();
		}

		private void InstallMail()
		{
			// Mail controller is built here with the container and bound NonLazy so it starts with
			// the installer.
			Container.BindInstance(new MailController(MonoDI, Container)).AsCached().NonLazy();
			Container.Bind<MailWindow>().FromNew().AsCached();
		}

		private void InstallPurchasePopup()
		{
			// BindInterfacesAndSelfTo exposes BuyIAPManager under every interface it implements as
			// well as its own type.
			Container.BindInterfacesAndSelfTo<BuyIAPManager>().FromNew().AsCached();
			Container.Bind<BuyPanel>().FromNew().AsCached();
			Container.BindInstance(new BuyItemController(Container)).AsCached();
		}

		private void InstallCraftPanel()
		{
			// CraftInfoView is instantiated from a prefab resource on first resolve, then cached.
			Container.Bind<CraftInfoView>().FromNewComponentOnNewPrefabResource(Paths.Prefabs.CraftInfoView).AsCached();
		}
	}
}
