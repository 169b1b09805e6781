/*
 * Binds shop cell prefabs to the Zenject container, each under an id equal to its resource name.
 * InstallBindings currently binds only the GasItem cell this way. The serialized GUI and marker
 * prefab fields are set in the inspector.
 */
using System;
using DG.Tweening;
using Markers.WinkSystem.View;
using Survival.Drawers.ShopCells;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Installers
{
	[CreateAssetMenu]
	public class PrefabsInstaller : BaseViewInstaller
	{
		[Header("Gui")]
		[SerializeField] private Survival.Drawers.FishingDrawer _fishing;
		[SerializeField] private InteractableInterface.View.InteractableView _interactableView;
		[SerializeField] private InteractableSelecterInventory _inventorySelecter;
		[SerializeField] private Construct.Model.WoodChop _woodChop;
		[SerializeField] private Other.OpeningWithLock _opening;
		[SerializeField] private DefaultNamespace.Survival.GameOver.DropFromPlayer.DropFromPlayerView _dropFromPlayerView;
		[SerializeField] private Survival.Views.UIView.NoInternetView _noInternetView;

		[Header("Markers Prefs")] [SerializeField]
		private WinkPref _winkPref;

		[SerializeField] private StationMarker _stationMarker;
		[SerializeField] private DropContainerMarker _dropContainerMarker;
		[SerializeField] private StationSequenceMarker _stationSequenceMarker;
		[SerializeField] private SpriteMarker _spriteMarker;
		[SerializeField] private DotMarker _dotMarker;
		[SerializeField] private DotListenMarker _dotListenMarker;

		public override void InstallBindings()
		{
			BindModernShopCells();
		}

		private void BindModernShopCells()
		{
			BindShopCell<GasItem>("GasItem");
		}

		/// <summary>
		/// Here the prefab name is both the binding id and the resource that is loaded. A consumer
		/// must ask for the same id, for example [Inject(Id = "GasItem")], to receive it.
		/// </summary>
		private void BindShopCell<T>(string prefabName) where T : UnityEngine.Object
		{
			Container.Bind<T>().WithId(prefabName).FromResourceCache(prefabName);
		}
	}
}
