/*
 * Decides whether to show the big backpack offer pop-up when the need event fires. It shows the
 * offer at most once for each listener instance. The backpack container must not be upgradable,
 * and the offer must not have been bought before. The event must insist on the offer, or the
 * advanced shop must be open. All shop windows are hidden before the pop-up opens.
 */
using Acme.Gui.Controllers;
using Containers.Controllers;
using DefaultNamespace.AdvancedShop.AdvancedShopWorker;
using DefaultNamespace.AdvancedShop.Offers.Backpacks.BigBackpackWindow;
using DefaultNamespace.AdvancedShop.Offers.Data;
using Survival;
using Survival.Drag.PlayerBackpacks;
using System;

namespace DefaultNamespace.AdvancedShop.Offers.Backpacks
{
	public class BackpacksOfferListener : IDisposable
	{
		private readonly WindowsController _windows;
		private readonly OffersData _offersData;
		private readonly PlayerBackpacksManager _playerBackpacksManager;
		private readonly BackpacksOfferNeed _backpacksOfferNeed;
		/// <summary>
		/// Counts pop-ups shown by this instance; CheckNeedShowBigBackpack allows one.
		/// </summary>
		private int _countShowBigBackpackOffer;

		private void OnNeed(bool necessarily)
		{
			if (CheckNeedShowBigBackpack(necessarily))
			{
				// Counted before the pop-up opens, so a repeated need event while it is shown does
				// not open it again.
				_countShowBigBackpackOffer++;
				AdvancedShopHelper.HideAll(_windows);
				_windows.ShowPopUp<BigBackpackOfferWindowManager>();
			}
		}

		private bool CheckNeedShowBigBackpack(bool necessarily) => _countShowBigBackpackOffer < 1 &&
			(necessarily || AdvancedShopHelper.IsOpen(_windows)) &&
			!_playerBackpacksManager.PlayerBackpacksContainer.IsUpgradable() &&
			!_offersData.IsBoughtBigBackpackBefore;

		private StackContainer GetContainer() => new StackContainer(_playerBackpacksManager.PlayerBackpacksContainer,
			ContainerType.PlayerBigBackpack);

		public void Dispose() => _backpacksOfferNeed.Dispose();

		/// <summary>
		/// Listens to the need from its creation (the lost constructor's part).
		/// </summary>
		[Zenject.Inject]
		private void Listen() => _backpacksOfferNeed.Execute += OnNeed;
	}
}
