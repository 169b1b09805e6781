using AdvancedShop.Offers.Food;
using AdvancedShop.Offers.Food.Window;
using DefaultNamespace.AdvancedShop.AdvancedShopThingsOffers;
using DefaultNamespace.AdvancedShop.Offers.Backpacks;
using DefaultNamespace.AdvancedShop.Offers.Backpacks.BigBackpackWindow;
using DefaultNamespace.AdvancedShop.Offers.Data;
using DefaultNamespace.AdvancedShop.Offers.Dublon;
using DefaultNamespace.AdvancedShop.Offers.Keys;
using DefaultNamespace.AdvancedShop.Offers.Keys.Window;
using DefaultNamespace.AdvancedShop.Offers.Things;
using DefaultNamespace.AdvancedShop.Offers.Things.Data;
using Acme.Gui.Signals;
using Installers;
using Survival.Drag.OpenCellWindow;
using Survival.Helpers;
using Survival.Views.UIView;
using Survival.Windows;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.AdvancedShop.Offers
{
	public class OffersInstaller : SimpleBaseMonoInstaller
	{
		[SerializeField] private OffersData _offersData;
		[SerializeField] private ThingsOfferData _thingsOfferData;
		[SerializeField] private global::Survival.Data.SpecialOfferData _specialOfferData;

		/// <summary>
		/// Dublon offers are bound before the thing offers.
		/// </summary>
		public override void InstallBindings()
		{
			InstallDublonOffers();
			InstallThingOffers();
			InstallStoreOffers();
			InstallTimeOffers();
			InstallSpecialOffer();
		}

		private void InstallStoreOffers()
		{
			// The one-item and many-items offers bought in the store.
			Container.BindWindow<DefaultNamespace.TimeOffers.OneItemOffers.OneItemOfferManager, DefaultNamespace.TimeOffers.OneItemOffers.OneItemOfferWindow>("Prefabs/UI/Offers/OneItemOfferWindow");
			Container.BindWindow<global::Offers.ManyItemOffer.ManyItemsOfferManager, global::Offers.ManyItemOffer.ManyItemsOfferWindow>("Prefabs/UI/Offers/ManyItemsOfferWindow");
		}

		private void InstallTimeOffers()
		{
			// The time offers: their buttons on the HUD and the windows they open.
			Container.Bind<DefaultNamespace.TimeOffers.TimeOfferHelper>().AsSingle();
			Container.Bind<DefaultNamespace.TimeOffers.TimeOfferIconPanel>().FromComponentInNewPrefab(Resources.Load<DefaultNamespace.TimeOffers.TimeOfferIconPanel>("Prefabs/UI/Panels/TimeOfferIcons")).AsSingle();
			Container.BindInterfacesAndSelfTo<DefaultNamespace.TimeOffers.TimeOfferIconPanelManager>().AsSingle();
			Container.BindInterfacesAndSelfTo<DefaultNamespace.TimeOffers.TimeOffersManager>().AsSingle();
		}

		private void InstallSpecialOffer()
		{
			// The special offer: its icon, and the countdown that opens the daily pack.
			Container.Bind<global::Survival.SpecialOfferModul.SpecialOfferIconManager>().AsSingle();
			Container.BindInterfacesAndSelfTo<global::Survival.SpecialOfferModul.SpecialOfferStarter>().AsSingle();
			// Its window: the first offer part that may be shown, on the UI camera.
			Container.BindInstance(_specialOfferData).AsCached();
			Container.Bind<Camera>().WithId("UI").FromMethod(_ => Camera.main).AsCached();
			Container.BindWindow<global::Survival.Windows.Panels.SpecialOfferManager, global::Survival.Views.UIView.UISpecialOffer>("Prefabs/UI/Offers/SpecialOfferWindow");
		}

		private void InstallDublonOffers()
		{
			// The dublon offers' data and window; DublonsInstaller binds the manager that opens it.
			Container.BindInstance(_offersData).AsCached();
			Container.BindWindow<DublonOfferWindowManager, DublonOfferWindowView>("Prefabs/UI/Offers/DublonOfferWindow");
			// The cell's popup: a video (its watches kept) or dublons for the backpack's extension.
			Container.BindInterfacesAndSelfTo<VideoWatchSaver>().AsSingle();
			Container.BindWindow<VideoOrDublonsExtendedManager, VideoOrDublonsBaseWindowView>("Prefabs/UI/Offers/VideoOrDublonsWindow");
			// A drop container's reward again for a video, then the interstitial (one for the scene, its last time kept).
			Container.BindWindow<DoubleRewardManager, UIDoubleRewardView>("Prefabs/UI/Offers/DoubleRewardWindow");
			Container.BindInterfacesAndSelfTo<InterstitialController>().AsSingle();
		}

		/// <summary>
		/// Backpack, key and food offers all read the same ThingsOfferData.
		/// </summary>
		private void InstallThingOffers()
		{
			Container.BindInstance(_thingsOfferData).AsCached();
			Container.Bind<ThingsOfferNeed>().AsSingle();
			Container.Bind<ThingsOfferManager>().AsSingle();
			Container.BindInterfacesAndSelfTo<ThingsOfferListener>().AsSingle().NonLazy();
			Container.BindWindow<ThingsOfferWindowManager, ThingsOfferWindowView>("Prefabs/UI/Offers/ThingsOfferWindow");
			InstallBackpackOffers();
			InstallKeyOffers();
			InstallFoodOffers();
		}

		private void InstallBackpackOffers()
		{
			// Each offer's need is one instance, shared by whoever raises it and its listener.
			Container.Bind<BackpacksOfferNeed>().AsSingle();
			Container.BindInterfacesAndSelfTo<BackpacksOfferListener>().AsSingle().NonLazy();
			Container.BindWindow<BigBackpackOfferWindowManager, BigBackpackOfferWindowView>("Prefabs/UI/Offers/BigBackpackOfferWindow");
		}

		private void InstallKeyOffers()
		{
			Container.Bind<KeyOfferNeed>().AsSingle();
			Container.BindInterfacesAndSelfTo<KeyOfferListener>().AsSingle().NonLazy();
			Container.BindWindow<KeysOfferWindowManager, KeysOfferWindowView>("Prefabs/UI/Offers/KeysOfferWindow");
		}

		private void InstallFoodOffers()
		{
			Container.Bind<FoodOfferNeed>().AsSingle();
			Container.BindInterfacesAndSelfTo<FoodOfferListener>().AsSingle().NonLazy();
			Container.BindWindow<FoodOfferWindowManager, FoodOfferWindowView>("Prefabs/UI/Offers/FoodOfferWindow");
		}
	}
}
