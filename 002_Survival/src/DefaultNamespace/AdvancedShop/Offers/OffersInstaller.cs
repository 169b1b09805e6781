using DefaultNamespace.AdvancedShop.Offers.Data;
using DefaultNamespace.AdvancedShop.Offers.Things.Data;
using Installers;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.AdvancedShop.Offers
{
	public class OffersInstaller : SimpleBaseMonoInstaller
	{
		[SerializeField] private OffersData _offersData;
		[SerializeField] private ThingsOfferData _thingsOfferData;

		/// <summary>
		/// Dublon offers are bound before the thing offers.
		/// </summary>
		public override void InstallBindings()
		{
			InstallDublonOffers();
			InstallThingOffers();
		}

		private void InstallDublonOffers()
		{
			var offers = new DublonOffersController(MonoDI, _offersData);
			
			Container.BindInstance(offers).AsCached();
		}

		/// <summary>
		/// Backpack, key and food offers all read the same ThingsOfferData.
		/// </summary>
		private void InstallThingOffers()
		{
			InstallBackpackOffers();
			InstallKeyOffers();
			InstallFoodOffers();
		}

		private void InstallBackpackOffers()
		{
			// Each controller is created here and bound as an instance, not resolved by the
			// container.
			var offers = new BackPackOffersController(MonoDI, _thingsOfferData);

			Container.BindInstance(offers).AsCached();
		}

		private void InstallKeyOffers()
		{
			var offers = new KeyOffersController(MonoDI, _thingsOfferData);

			Container.BindInstance(offers).AsCached();
		}

		private void InstallFoodOffers()
		{
			var offers = new FoodOffersController(MonoDI, _thingsOfferData);

			Container.BindInstance(offers).AsCached();
		}
	}
}
