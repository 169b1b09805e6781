/*
 * A ScriptableObject installer that holds references to the game world's settings assets and
 * registers them with the Zenject container. InstallBindings binds each serialized field by its
 * declared type, so any class can inject it. The one exception is GameSettings, which the
 * container builds itself. Three read-only properties return the same Items, Constructions and
 * Stations assets to code that holds this installer directly. The Header attributes only group the
 * fields in the Unity inspector and have no effect on what gets bound.
 */
using Acme.AbTest;
using Acme.Joys;
using Boxes;
using Construct.Model;
using DefaultNamespace;
using DefaultNamespace.Bots;
using DefaultNamespace.Exp;
using DefaultNamespace.ModernShop;
using DefaultNamespace.NewYear;
using DefaultNamespace.TimeOffers;
using DropContainers.Resource;
using Markers.WinkSystem.Data;
using ModernShop.LootBox.Data;
using Offers.ManyItemOffer.Data;
using Other;
using Other.ScriptableObject;
using ResourceCategorySell;
using ResourcesController;
using Survival.Ai.Enemy.Models;
using Survival.Ai.Monster;
using Survival.Controllers;
using Survival.Islands.Data.Enemies;
using Survival.Models;
using Survival.Player3d;
using Survival.Scales.DataBase;
using Survival.Ux;
using Survival.Weapon.Models;
using Survival.Windows.Panels.NewStations.Burner.FuelData;
using Things.Models;
using UnityEngine;
using Zenject;

namespace Installers
{
	[CreateAssetMenu]
	public class SurvivalSettingsInstaller : ScriptableObjectInstaller<SurvivalSettingsInstaller>
	{
		/// <summary>
		/// Returns the same asset that InstallBindings binds, so reading it here and injecting
		/// Items give one object.
		/// </summary>
		public Items Items
		{
			get
			{
				return _items;
			}
		}

		/// <summary>
		/// Returns _constructions, the Constructions database; _construction is a different field
		/// of coordinate settings type.
		/// </summary>
		public Constructions Buildings
		{
			get
			{
				return _constructions;
			}
		}

		public Stations Stations
		{
			get
			{
				return _stations;
			}
		}

		private void BindGraphic()
		{
		}

		/// <summary>
		/// Every settings asset of the game world, for the world's managers to inject.
		/// </summary>
		public override void InstallBindings()
		{
			// BindInstance registers each object under its own declared type, so every type below
			// should be bound only once; a second binding of the same type would make a
			// single-instance injection of it ambiguous.
			Container.BindInstance(_player);
			Container.BindInstance(_motion);
			// The nested Settings object is bound on its own so consumers can inject it without
			// the whole MovementControllerSettings; this line reads _motion, so _motion has to be
			// assigned on the asset.
			Container.BindInstance(_motion.Settings);
			Container.BindInstance(_statusesSettings);
			Container.BindInstance(_healthRegenerationSettings);
			Container.BindInstance(_startIngredient);
			Container.BindInstance(_expData);
			Container.BindInstance(_fuel);
			Container.BindInstance(_extraSettings);
			Container.BindInstance(_items);
			Container.BindInstance(_armsData);
			Container.BindInstance(_pickables);
			Container.BindInstance(_resources);
			Container.BindInstance(_stations);
			// _construction is the coordinate Settings and _constructions is the Constructions
			// database; the two are separate bindings of different types.
			Container.BindInstance(_construction);
			Container.BindInstance(_constructions);
			Container.BindInstance(_lootBoxes);
			Container.BindInstance(_generator);
			Container.BindInstance(dropContainersData);
			Container.BindInstance(_mixer);
			// GameSettings is not taken from a field: the container constructs it, AsSingle shares
			// one instance, and NonLazy creates it when the container starts rather than at first
			// injection.
			Container.Bind<Setting.Models.GameSettings>().AsSingle().NonLazy();
			Container.BindInstance(_markerSettingsData);
			Container.BindInstance(_enemyModels);
			Container.BindInstance(_enemiesOnIslands);
			Container.BindInstance(_managers);
			Container.BindInstance(_monsterSettings);
			Container.BindInstance(_weaponModels);
			Container.BindInstance(_characteristicsData);
			Container.BindInstance(_effectsData);
			Container.BindInstance(_armor);
			Container.BindInstance(_timeOffersData);
			Container.BindInstance(_timeOffersGraphics);
			Container.BindInstance(_pickupSettings);
			Container.BindInstance(_stationSettings);
			Container.BindInstance(_pickupContainerSettings);
			Container.BindInstance(_worldTime);
			Container.BindInstance(_eventParams);
			Container.BindInstance(_boxSettings);
			Container.BindInstance(_newYearSettings);
			Container.BindInstance(_socialButtons);
			Container.BindInstance(_clothData);
			Container.BindInstance(_scriptableLoader);
			Container.BindInstance(_weaponPrefabs);
			Container.BindInstance(_resourcesCategory);
			Container.BindInstance(_modernShopData);
			Container.BindInstance(_iapForNeeds);
			Container.BindInstance(_descriptionBase);
		}

		/// <summary>
		/// This field is filled by Zenject when it injects into this installer, so AbTestManager
		/// must already be bound in a container this installer can resolve from.
		/// </summary>
		[Inject]
		private AbTestManager _abTest;

		/// <summary>
		/// SerializeField makes these private references editable and saved on the asset;
		/// InstallBindings relies on them being set there.
		/// </summary>
		[SerializeField]
		[Header("Player")]
		private JoysPlayerSettings _player;

		[SerializeField]
		private MovementControllerSettings _motion;

		[SerializeField]
		private StatusesSettings _statusesSettings;

		[SerializeField]
		private HealthRegenerationSettings _healthRegenerationSettings;

		[SerializeField]
		private StartIngridients _startIngredient;

		[SerializeField]
		private ExpData _expData;

		[SerializeField]
		private FuelSettings _fuel;

		[SerializeField]
		private ExtraSettings _extraSettings;

		[Header("Global")]
		[SerializeField]
		private Items _items;

		[SerializeField]
		private ArmsData _armsData;

		[SerializeField]
		private Pickables _pickables;

		[SerializeField]
		private ResourcesDataBase _resources;

		[SerializeField]
		private Stations _stations;

		[Header("Constructions")]
		[SerializeField]
		private Construct.Model.Coordinates.Settings _construction;

		[SerializeField]
		private Constructions _constructions;

		[Header("LootBox")]
		[SerializeField]
		private LootBoxes _lootBoxes;

		[Header("Generator")]
		[SerializeField]
		private ItemGenerator _generator;

		[SerializeField]
		private DropContainersData dropContainersData;

		[SerializeField]
		private RaftAudioMixer _mixer;

		[SerializeField]
		private MarkerSettingsData _markerSettingsData;

		[Header("Bots")]
		[SerializeField]
		private EnemyModels _enemyModels;

		[SerializeField]
		private EnemiesOnIslands _enemiesOnIslands;

		[SerializeField]
		private Managers _managers;

		[SerializeField]
		private MonsterSettings _monsterSettings;

		[Header("Weapons")]
		[SerializeField]
		private WeaponModels _weaponModels;

		[Header("Characteristics")]
		[SerializeField]
		private CharacteristicsData _characteristicsData;

		[SerializeField]
		private EffectsData _effectsData;

		[SerializeField]
		private ArmorDatabase _armor;

		[Header("TimeOffers")]
		[SerializeField]
		private TimeOffersData _timeOffersData;

		[SerializeField]
		private TimeOffersGraphics _timeOffersGraphics;

		[Header("Activities")]
		[SerializeField]
		private Survival.Activities.Pickup.Settings _pickupSettings;

		[SerializeField]
		private Survival.Activities.Station.Settings _stationSettings;

		[SerializeField]
		private Survival.Activities.PickupContainer.Settings _pickupContainerSettings;

		[Header("MyGlobal")]
		[SerializeField]
		private WorldTime _worldTime;

		/// <summary>
		/// The order of field declarations has no effect on binding; this asset is registered last
		/// in InstallBindings.
		/// </summary>
		[Header("Description")]
		[SerializeField]
		private DescriptionBase _descriptionBase;

		[Header("Events")]
		[SerializeField]
		private EventParams _eventParams;

		[SerializeField]
		private BoxSettings _boxSettings;

		[SerializeField]
		private NewYearSettings _newYearSettings;

		[SerializeField]
		private SocialButtonSettings _socialButtons;

		[SerializeField]
		private ClothData _clothData;

		[SerializeField]
		private ScriptableLoader _scriptableLoader;

		[SerializeField]
		private EquipWeaponPrefabs _weaponPrefabs;

		/// <summary>
		/// The fields under this header are bound by InstallBindings in the same way as all the
		/// others.
		/// </summary>
		[Header("Test")]
		[SerializeField]
		private ResourcesCategory _resourcesCategory;

		[SerializeField]
		private ModernShopData _modernShopData;

		[SerializeField]
		private IapForNeeds _iapForNeeds;
	}
}
