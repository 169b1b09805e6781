/*
 * Registers the survival scene's services, views, signals and prefabs with the Zenject container,
 * grouped into private install methods that InstallBindings calls one after another. Many bindings
 * load an object by resource name and are marked NonLazy, so Zenject builds them as the context
 * starts rather than on first injection. Others have no From method, and the container constructs
 * them itself. Several views are restricted with WhenInjectedInto<WindowManager>, so only the
 * window manager can receive them. On application quit the class flushes caches, preferences and
 * tweens, then raises the static OnQuit event.
 */
using System;
using Acme.Gui.Interfaces;
using Construct.Model;
using DefaultNamespace.Survival.GameOver;
using DG.Tweening;
using Installers;
using Other;
using Save;
using Survival.Controllers;
using Survival.Models;
using Survival.Scales;
using Survival.Scales.HealthRegenerator;
using Survival.Signals;
using Survival.Drawers;
using Survival.Utils;
using Survival.Views.UIView;
using UnityEngine;
using Zenject;

namespace Installers
{
	/// <summary>
	/// As a MonoInstaller it sits on a context in the scene, and that context calls InstallBindings
	/// while it starts up.
	/// </summary>
	public class SurvivalInstaller : MonoInstaller
	{
		/// <summary>
		/// The event is static, so a handler stays registered and keeps its target alive across
		/// scenes until it is removed. Starting with an empty lambda means the delegate is never
		/// null when raised.
		/// </summary>
		public static event Action OnQuit = () => { };

		private void InstallMapWindows()
		{
		}

		private void InstallEffects()
		{
			Container.Bind<DamageTextSpawner>().FromResourceCache("DamageTextSpawner").AsCached().NonLazy();
			Container.Bind<AnalyticsWindow>().FromResourceCache("AnalyticsWindow").AsCached().NonLazy();
			// The bound type and the resource name differ here, so the asset is found by the name
			// RoomGenerator_v2 and renaming the asset breaks this binding.
			Container.Bind<RoomsInitializer>().FromResourceCache("RoomGenerator_v2", Container).AsCached().NonLazy();
		}

		private void InstallEnemy()
		{
			// These three bindings have no AsSingle or AsCached, so they keep Zenject's default
			// transient scope. NonLazy makes the container resolve each one once at startup.
			Container.Bind<MobSpawnerController>().FromResourceCache("MobSpawnerController", Container).NonLazy();
			Container.Bind<LocalSpawnController>().FromResourceCache("LocalSpawn", Container).NonLazy();
			Container.Bind<SpawnController>().FromResourceCache("GlobalSpawn", Container).NonLazy();
		}

		private void InstallArmor()
		{
			Container.BindInterface<ArmorElement1100>().FromResourceCache("ArmorElement1100", Container).NonLazy();
			Container.BindInterface<ArmorElement2500>().FromResourceCache("ArmorElement2500", Container).NonLazy();
			Container.BindInterface<ArmorElement5000>().FromResourceCache("ArmorElement5000", Container).NonLazy();
			// This binding and the two after it use FromResource rather than FromResourceCache. Of
			// these three, only PlayerShieldArmor is also AsCached.
			Container.Bind<PlayerShieldArmor>().FromResource("PlayerShieldArmor", Container).AsCached().NonLazy();
			Container.BindInterface<ShieldBarDrawer>().FromResource("ShieldDrawer", Container).NonLazy();
			Container.Bind<SpawnForArmorPickup>().FromResource("SpawnForArmorPickup", Container).NonLazy();
		}

		private void InstallIslands()
		{
			Container.Bind<SlotManagerFactory>().FromResourceCache("SlotManagerFactory", Container).AsCached()
				.NonLazy();
			// FromNewComponentOnNewGameObject makes Zenject create an empty GameObject and add
			// this component to it, so no prefab is needed.
			Container.Bind<FlyWinSlotManager>().FromNewComponentOnNewGameObject().AsCached().NonLazy();
		}

		private void InstallSignals()
		{
			// These four are declared with Zenject's SignalBus and are fired and subscribed
			// through it. They differ from the plain signal objects bound below, which are shared
			// instances.
			Container.DeclareSignal<SetHealthSignal>();
			SignalBusInstallerHelper.InstallGameHealth(Container);
			Container.DeclareSignal<RestorationZonesProgressSignal>();
			Container.DeclareSignal<UpdateQuestProgressSignal>();
			// The game world's own signals, one of each for the scene, so those who fire and those who listen meet.
			Container.Bind<Survival.Signals.AddItemMessage>().AsSingle();
			Container.Bind<Survival.Signals.AddMessage>().AsSingle();
			Container.Bind<Survival.Signals.AddQuantityExperience>().AsSingle();
			Container.Bind<Survival.Signals.AddSpecialItem>().AsSingle();
			Container.Bind<Survival.Signals.AutoMove>().AsSingle();
			Container.Bind<Survival.Signals.BackpackClose>().AsSingle();
			Container.Bind<Survival.Signals.Consume>().AsSingle();
			Container.Bind<Survival.Signals.DamageWithPosition>().AsSingle();
			Container.Bind<Survival.Signals.DestroyDropContainer>().AsSingle();
			Container.Bind<Survival.Signals.Die>().AsSingle();
			Container.Bind<Survival.Signals.DoPickup>().AsSingle();
			Container.Bind<Survival.Signals.EffectDamage>().AsSingle();
			Container.Bind<Survival.Signals.EnemyEscape>().AsSingle();
			Container.Bind<Survival.Signals.FindConstructionPlace>().AsSingle();
			Container.Bind<Survival.Signals.GetPickable>().AsSingle();
			Container.Bind<Survival.Signals.HideStatus>().AsSingle();
			Container.Bind<Survival.Signals.InventoryNext>().AsSingle();
			Container.Bind<Survival.Signals.ItemCrafted>().AsSingle();
			Container.Bind<Survival.Signals.LevelUpSignal>().AsSingle();
			Container.Bind<Survival.Signals.LockInput>().AsSingle();
			Container.Bind<Survival.Signals.LongrangeHit>().AsSingle();
			Container.Bind<Survival.Signals.LowStatusSignal>().AsSingle();
			Container.Bind<Survival.Signals.OpenStation>().AsSingle();
			Container.Bind<Survival.Signals.PickaxeHit>().AsSingle();
			Container.Bind<Survival.Signals.PlayerBackpackActivate>().AsSingle();
			Container.Bind<Survival.Signals.PlayerLookAt>().AsSingle();
			Container.Bind<Survival.Signals.PlayerOnIsland>().AsSingle();
			Container.Bind<Survival.Signals.PlayerOutRaft>().AsSingle();
			Container.Bind<Survival.Signals.PlayerStopLookAt>().AsSingle();
			Container.Bind<Survival.Signals.PutInPlayer>().AsSingle();
			Container.Bind<Survival.Signals.RecipeSelect>().AsSingle();
			Container.Bind<Survival.Signals.RecipeStudyInProgress>().AsSingle();
			Container.Bind<Survival.Signals.RemoveDropContainer>().AsSingle();
			Container.Bind<Survival.Signals.RemoveItem>().AsSingle();
			Container.Bind<Survival.Signals.RemoveSpecialItem>().AsSingle();
			Container.Bind<Survival.Signals.ResetBuilding>().AsSingle();
			Container.Bind<Survival.Signals.ShowStatus>().AsSingle();
			Container.Bind<Survival.Signals.StationRecipeReset>().AsSingle();
			Container.Bind<Survival.Signals.TabSwitchNow>().AsSingle();
			Container.Bind<OnPickupDropContainer>().AsSingle();
			Container.Bind<DefaultNamespace.Stealth.StealthEnable>().AsSingle();
		}

		private void InstallHelpers()
		{
			// AsSingle shares one instance of the type across the container, while AsCached shares
			// one instance per binding. This group uses both.
			Container.Bind<Helpers>().FromResourceCache("Helpers").AsSingle().NonLazy();
			Container.Bind<SurvivalStartPopUp>().FromResourceCache("SurvivalStartPopup").AsSingle().NonLazy();
			Container.Bind<LocationManager>().FromResourceCache("LocationManager").AsSingle().NonLazy();
			Container.Bind<StatManager>().FromResourceCache("StatManager").AsSingle().NonLazy();
			// With no From method, Zenject constructs DataForServer itself and fills its
			// constructor parameters from the container. Because it is not NonLazy, it is created
			// on first injection.
			Container.Bind<DataForServer>().AsCached();
			
			Container.Bind<SaveLoadManager>().FromResourceCache("SaveLoadManager").AsCached().NonLazy();
			Container.Bind<PlaytikaAnalyticsManager>().FromResourceCache("PlaytikaAnalyticsManager").AsSingle().NonLazy();
			Container.Bind<FirebaseAnalyticsCore>().FromResourceCache("FirebaseAnalyticsCore").AsSingle().NonLazy();
			Container.Bind<GameAnalyticsManager>().FromResourceCache("GameAnalyticsCore").AsSingle().NonLazy();
			Container.Bind<CollectableNew>().FromResourceCache("Collectable").AsSingle().NonLazy();
			Container.Bind<CheatMenuMono>().FromResourceCache("CheatMenu").AsSingle().NonLazy();
			Container.Bind<PlayerSettings>().FromResourceCache("PlayerSettings").AsCached().NonLazy();
			Container.Bind<Settings>().FromResourceCache("Settings").AsCached().NonLazy();
			// The resource path here includes folders, and the binding has no scope, so each
			// injection falls back to Zenject's transient default.
			Container.Bind<FiniteStateMachineFactory>().FromResource("Player/StateMachine/FiniteStateMachine").NonLazy();
			Container.Bind<DefeatHandler>().FromResourceCache("DefeatHandler", Container).AsCached().NonLazy();
			Container.Bind<FullyMapPopUpBeaconController>().FromNewComponentOnNewGameObject().AsSingle().NonLazy();
			// Tracker and QuestManager are not NonLazy, so they exist only once something injects
			// them.
			Container.Bind<Statistics.Quests.Tracker>().AsCached();
			Container.Bind<Quests.QuestManager>().AsSingle();
			// BindInterfacesAndSelfTo also binds every interface the class implements. If those
			// include IInitializable, ITickable or IDisposable, Zenject calls them at the matching
			// points of the scene's life.
			Container.BindInterfacesAndSelfTo<Boilers>().AsCached().NonLazy();
			Container.BindInterfacesAndSelfTo<PlayerHeal>().AsCached().NonLazy();
			Container.Bind<KwollManager>().FromResource("KwollManager").AsSingle().NonLazy();
		}

		private void InstallSequenceStation()
		{

			Container.Bind<ActionGrassButton>().FromResourceCache("ActionGrassButton").AsCached().NonLazy();
			Container.Bind<ActionChestButton>().FromResourceCache("ActionChestButton").AsCached().NonLazy();
			Container.BindInterface<CollectedSprite>().FromResourceCache("CollectedSprite").NonLazy();
			Container.BindInterface<WoodchopSprite>().FromResourceCache("WoodChopSprite").NonLazy();
			Container.BindInterface<ChestSpawnSprite>().FromResourceCache("ChestSpawnSprite").NonLazy();
			Container.BindInterface<DropContainerDiedSprite>().FromResourceCache("DropContainerDiedSprite").NonLazy();
			Container.Bind<StationMarkerResourceReferencesController>().FromResourceCache("StationMarkerComponent")
				.NonLazy();
			Container.BindInterfacesAndSelfTo<FlyAnim>().FromResourceCache("FlyAnim").AsSingle()
				.NonLazy();
			Container.Bind<FormulaCarouselUtility>().FromResourceCache("FormulaCarouselUtility").AsSingle().NonLazy();
			// FirstCellUnlock has neither a scope nor NonLazy, so nothing is built at startup.
			// Each injection gets its own instance under the transient default.
			Container.Bind<FirstCellUnlock>().FromResourceCache("FirstCellUnlock");
			Container.BindInterfacesAndSelfTo<SupplyManager>().FromResourceCache("SupplyManager").AsCached().NonLazy();
		}
		
		private void InstallInventory()
		{
			Container.BindInterfacesAndSelfTo<SurvivalInventoryMediator>().AsCached().NonLazy();
			// This registers InventoryContainerInteractableObject.Factory so callers can make
			// containers on demand through its Create method. Each call asks this binding for a
			// new object instead of sharing one.
			Container.BindFactory<InventoryContainerInteractableObject, InventoryContainerInteractableObject.Factory>()
				.FromResourceCache("InventoryContainer", Container);
		}

		private void InstallPlayer()
		{
			// Consumers inject the interface and receive the bound class. Swapping the
			// implementation therefore needs a change only on this line.
			Container.Bind<IExperienceService>().To<ExperienceService>().AsCached().NonLazy();
			Container.Bind<ISkinService>().To<SkinService>().AsCached().NonLazy();
			Container.BindInterfacesAndSelfTo<PlayerHP>().FromResourceCache("PlayerHP").AsCached().NonLazy();
			Container.Bind<PlayerMortalityFromHunger>().FromResourceCache("PlayerMortalityFromHunger").AsCached()
				.NonLazy();
			Container.Bind<SupplySpawn>().FromResourceCache("SupplySpawn").AsCached().NonLazy();
			// StateMachineProvider is shared but not NonLazy, so it is created on first injection.
			Container.Bind<StateMachineProvider>().FromResourceCache("StateMachineProvider").AsSingle();
			Container.Bind<Survival.Saver>().FromResourceCache("SurvivalSaver").AsSingle().NonLazy();
			// Signals can be declared in any install step, because the SignalBus reads
			// declarations only once the container is resolving.
			Container.DeclareSignal<PlayerEnterRepairTutorialSignal>();
			Container.DeclareSignal<ChestsChangeCountSignal>();
			Container.Bind<BurnTutorialSignalInvoker>().AsCached();
			Container.BindInterfacesAndSelfTo<PlayerInventory>().FromResourceCache("PlayerInventory").AsCached()
				.NonLazy();
		}

		private void InstallGui()
		{
			Container.Bind<ControlButtons>().FromResourceCache("ControlButtons", Container).NonLazy();
			Container.Bind<FadeDrawer>().FromResourceCache("FadeDrawer", Container).AsCached().NonLazy();
			Container.Bind<BossButton>().FromResourceCache("BossButton", Container).AsCached().NonLazy();
			Container.Bind<MobSpawnNotifyYellow>().FromResourceCache("MobSpawnNotifyYellow").AsCached().NonLazy();
			Container.Bind<MobSpawnNotifyBlue>().FromResourceCache("MobSpawnNotifyBlue").AsCached().NonLazy();
			Container.Bind<AchievementCounter>().FromResourceCache("AchievementCounter").AsSingle();
			Container.Bind<AchievementsGui>().FromResourceCache("achievementsGui").AsCached().NonLazy();
			Container.Bind<InventoryGui>().FromResourceCache("InventoryGui", Container).AsCached()
				.NonLazy();
			Container.Bind<PlayerDataDrawer>().FromResourceCache("PlayerDataDrawer").AsSingle();
			// With no scope but a WhenInjectedInto condition, only WindowManager can receive this
			// controller. It gets a transient instance.
			Container.Bind<CraftingWindowsController>().FromResourceCache("CraftingWindowsController")
				.WhenInjectedInto<WindowManager>();
			Container.BindInterfacesAndSelfTo<LevelNotes>().FromResourceCache("LevelNotesWindow")
				.WhenInjectedInto<WindowManager>();
			Container.Bind<BuyBonusGui>().FromResourceCache("BuyBonusGui").WhenInjectedInto<WindowManager>();
			// FromNew with AsSingle builds the window as a plain object through the container and
			// keeps one instance of it.
			Container.BindInterfacesAndSelfTo<RepairWindow>().FromNew().AsSingle();
			Container.Bind<BonusInventoryGiantPumpkinBig>().FromResourceCache("BonusInventoryGiantPumpkinBig")
				.WhenInjectedInto<ChooseBonusWindow>();
			Container.BindInterfacesAndSelfTo<ResearchWindow>().FromNew().AsCached();
			Container.Bind<StatsGui>().FromResource("StatsGui").AsCached();
			Container.Bind<FadeWindowManager>().FromResourceCache("FadeWindowManager").AsCached().NonLazy();
			Container.Bind<RandomTutorial>().FromResourceCache("RandomTutorial").AsCached().NonLazy();
			Container.Bind<DefeatWindow>().FromResource("DefeatWindow").AsCached()
				.WhenInjectedInto<WindowManager>();
			Container.Bind<MobHpCounter>().FromResourceCache("MobHpCounter").AsCached().NonLazy();
			Container.Bind<EquipmentInventory>().FromResourceCache("EquipmentInventory")
				.AsCached().NonLazy();
			Container.Bind<PauseDrawer>().FromResourceCache("PauseDrawer").AsCached().NonLazy();
			Container.Bind<NezlobniyTipInventionController>().FromResourceCache("NezlobniyTipInventionController")
				.AsCached().NonLazy();
			Container.Bind<FadeTransitionController>().FromResourceCache("FadeTransitionController").AsCached()
				.NonLazy();
			Container.Bind<PassabilityLayerChanger>().FromResourceCache("PassabilityLayerChanger").AsCached()
				.NonLazy();
			Container.Bind<LivingRoom>().FromResourceCache("LivingRoom").AsCached().NonLazy();
			Container.Bind<DrinkInventory>().FromResourceCache("DrinkInventory").AsCached().NonLazy();
			Container.BindInterfacesAndSelfTo<LoadingManager>().AsCached();
			// SimpleOverrideLoader can be injected only into LoadingManager. Any other class
			// asking for it fails to resolve.
			Container.Bind<SimpleOverrideLoader>().AsSingle().WhenInjectedInto<LoadingManager>();
			Container.Bind<KillsCounter>().FromNew().AsCached();
			Container.Bind<ItemsLineView>().FromResourceCache("ItemsLineView").AsCached();
			Container.Bind<ItemsLinesContainer>().FromResourceCache("ItemsLinesContainer").AsCached();
			Container.Bind<EmotionShopsContainer>().AsCached();
			Container.Bind<StackedShopDrawer>().FromResourceCache("StackedShopDrawer").AsCached();
			Container.Bind<BiomeFinder>().AsCached();
			Container.Bind<TotemItemsCounterDrawer>().AsCached();
			Container.Bind<TotemInventory>().FromResourceCache("TotemInventory").AsCached();
			Container.Bind<TransitionController>().AsCached().WhenInjectedInto<WindowManager>();
			Container.BindInterfacesAndSelfTo<PlayerMoneyController>().AsCached().NonLazy();
			// FromComponentInHierarchy searches the loaded scene for an existing component. The
			// scene must already contain a BackgroundDrawer for injection to succeed.
			Container.Bind<BackgroundDrawer>().FromComponentInHierarchy().AsCached();
			// The memory pool hands out DamageNumberView objects and takes them back when they are
			// despawned. This reuses views instead of creating one per damage number.
			Container.BindMemoryPool<DamageNumberView, DamageNumberView.Pool>().FromResourceCache("DamageNumber",
				Container);
			Container.Bind<EmotionBarDrawer>().FromResourceCache("EmotionBarDrawer").AsCached();
			Container.Bind<FormulasBarDrawer>().FromResourceCache("FormulasBarDrawer").AsCached();
			Container.BindInterfacesAndSelfTo<HungerBarDrawer>().FromResourceCache("HungerBarDrawer")
				.WhenInjectedInto<WindowManager>();
			Container.Bind<CounterDrawer>().FromResourceCache("CounterDrawer").AsCached().NonLazy();
			Container.BindInterfacesAndSelfTo<WoodchopInventory>().FromResourceCache("WoodchopInventory").AsCached()
				.NonLazy();
			// The resource name is non-ASCII and must match the asset's name character for
			// character.
			Container.Bind<DrawersManager>().FromResource("ИнвУправление").AsCached().NonLazy();
			Container.Bind<SelectionCellsController>().FromResourceCache("SelectionCellsController").NonLazy();
			Container.Bind<PlayerStateComponent>().FromResourceCache("PlayerStateComponent", Container)
				.AsCached();
			Container.Bind<PlayerStateController>().FromResourceCache("PlayerStateController", Container)
				.AsCached();
			Container.Bind<PlayerAttractionSignalInvoker>().AsCached().NonLazy();
			Container.Bind<ContainerInteractable>().FromResourceCache("ContainerInteractable").AsCached().NonLazy();
			Container.Bind<EmotionSmileWindow>().FromResourceCache("EmotionSmileWindow").AsCached().NonLazy();
			Container.Bind<WaitingWindow>().FromResourceCache("WaitingWindow").AsCached().NonLazy();
			Container.Bind<ExternalTestStarter>().AsCached().WhenInjectedInto<WindowManager>();
			Container.Bind<HungerCountController>().FromResourceCache("HungerCountController").AsCached();
			Container.Bind<CraftingInventoryLink>().FromResourceCache("CraftingInventoryLink").AsCached();
			Container.Bind<ShowCraftsOnce>().FromResourceCache("ShowCraftsOnce").AsCached();
			Container.Bind<InventoryEquipment>().FromResourceCache("InventoryEquipment").AsCached();
			Container.Bind<PlayerHealSound>().AsCached();
			Container.Bind<HealingButtonDrawer>().AsCached().NonLazy();
			// The WhenInjectedInto condition applies to every contract of these bindings, the
			// interfaces included.
			Container.BindInterfacesAndSelfTo<InventoryItems>().FromResource("InventoryItems").AsCached().WhenInjectedInto<WindowManager>();
			Container.BindInterfacesAndSelfTo<InventoryItemSelector>().FromResource("InventoryItemSelector").AsCached().WhenInjectedInto<WindowManager>();
			Container.BindInterfacesAndSelfTo<InventoryItemSpawner>().FromResource("InventoryItemSpawner").AsCached().WhenInjectedInto<WindowManager>();
			Container.Bind<BuildController>().FromResource("BuildController").AsCached().NonLazy();
			Container.Bind<TreeSequence>().FromResource("TreeSequence").AsCached();
			Container.Bind<TotemsBank>().FromResourceCache("TotemsBank").AsCached();
			Container.Bind<WindowsInventory>().FromResourceCache("WindowsInventory").AsCached().WhenInjectedInto<WindowManager>();
			Container.Bind<ScoreDrawer>().FromResourceCache("ScoreDrawer").AsCached();
			Container.Bind<WateringContainer>().FromResourceCache("WateringContainer").AsCached().NonLazy();
			Container.Bind<ActionSpriteReference>().FromResourceCache("ActionSpriteReference").AsCached();
			Container.Bind<ManualUIWindow>().FromResourceCache("ManualUIWindow").AsCached();
			Container.Bind<PlayerPositionSetter>().AsCached();
			Container.Bind<UpgradesTransitioner>().AsCached();
			Container.Bind<CellUnlockingUi>().FromNewComponentOnNewGameObject().AsCached();
			// MapWindow is taken from the scene and is NonLazy. A scene without one fails as the
			// context starts.
			Container.Bind<MapWindow>().FromComponentInHierarchy().AsCached().NonLazy();
			Container.Bind<ManualDrawer>().AsCached();
		}

		private void InstallUi()
		{
			// None of these bindings has a From method, so Zenject constructs each class itself.
			// Only MapLineRenderer and OtherSettings are created at startup.
			Container.Bind<MapLogoFader>().AsCached();
			Container.Bind<MapPopUpContainer>().AsCached();
			Container.Bind<MapLineRenderer>().AsCached().NonLazy();
			Container.Bind<MapRestorationProgressDrawer>().AsCached();
			Container.Bind<TipPopUpController>().AsCached();
			Container.Bind<OtherSettings>().AsCached().NonLazy();
			Container.BindInterfacesAndSelfTo<YandexSaver>().AsCached();
			Container.Bind<YandexLogin>().AsCached();
		}

		private void InstallUx()
		{
			Container.Bind<ItemPickupBounceAnimation>().AsSingle().NonLazy();
			// The bound type is FadeScreen, but the loaded resource is named FadeScreen2.
			Container.Bind<FadeScreen>().FromResourceCache("FadeScreen2").AsCached().NonLazy();
			Container.Bind<FoveatedRenderingController>().AsCached().NonLazy();
			Container.Bind<HitVignette>().AsCached();
		}

		private void EnterTo<T>() where T : IWindowManager
		{
			Container.Resolve<T>().Enter();
		}

		/// <summary>
		/// The survival world's core: the player's save, containers and status, their movement, pickups,
		/// characteristics and effects, the game's start and death, the world's clock and the stepper that steps them.
		/// </summary>
		private void Create3dPlayer()
		{
			// Every binding in this group except the observable one is AsSingle, so the player,
			// save, movement, characteristic and time services each have one shared instance.
			Container.BindInterfacesAndSelfTo<PlayerManager>().AsSingle().NonLazy();
			Container.BindInterfacesAndSelfTo<SaveGameManager>().AsSingle();
			Container.Bind<PlayerStatus>().AsSingle();
			Container.BindInterfacesAndSelfTo<MovementController>().AsSingle().NonLazy();
			Container.Bind<PickablesManager>().AsSingle();
			Container.Bind<CharacteristicChanged>().AsSingle();
			Container.Bind<CharacteristicFabric>().AsSingle();
			Container.Bind<CharacteristicSaveLoad>().AsSingle();
			Container.BindInterfacesAndSelfTo<EffectsManager>().AsSingle();
			Container.BindInterfacesAndSelfTo<CharacteristicsManager>().AsSingle();
			Container.BindInterfacesAndSelfTo<HealthRegeneratorManager>().AsSingle();
			Container.BindInterfacesAndSelfTo<GameStarter>().AsSingle();
			Container.Bind<DeathController>().AsSingle().NonLazy();
			// The world's clock, stepped as the others: its observables are the shared time in the world and play time.
			Container.Bind<Observer.Models.Observable<float>>().FromMethod(c => c.Container.Resolve<Observer.ObserverManager>()
				.GetObservable<float>(c.MemberName == "_observableCurrentTime" ? TimeObserver.TimeInWorld : TimeObserver.TotalPlayerTime)).WhenInjectedInto<WorldTimeManager>();
			Container.BindInterfacesAndSelfTo<WorldTimeManager>().AsSingle();
			// BindInterfacesTo binds only the Stepper's interfaces, not the class. Nothing can
			// inject Stepper by its concrete type.
			Container.BindInterfacesTo<Spreadsheets.Stepables.Stepper>().AsSingle();
		}

		private void Awake()
		{
		}

		/// <summary>
		/// On quit saved preferences are written out, so what is stored in PlayerPrefs survives a
		/// restart.
		/// </summary>
		private void OnApplicationQuit()
		{
			// Caching.ClearCache empties Unity's asset bundle cache, so bundles kept there are
			// fetched again on the next launch.
			Caching.ClearCache();
			PlayerPrefs.Save();
			// DOTween is cleared only after the preferences are saved. Tweens are killed and its
			// cached data dropped before the quit handlers run.
			DOTween.ClearCachedTweens();
			DOTween.Clear();
			// OnQuit is raised last, so handlers see the saved preferences and a cleared tween
			// system.
			OnQuit?.Invoke();
		}

		[ContextMenu("Clear Prefs")]
		private void ClearPrefs()
		{
			// This runs from the component's context menu in the editor and removes every
			// PlayerPrefs key.
			PlayerPrefs.DeleteAll();
		}

		/// <summary>
		/// The install methods shown here only declare bindings and resolve nothing. Zenject builds
		/// the objects, NonLazy ones included, after the context's installers have run.
		/// </summary>
		public override void InstallBindings()
		{
			Create3dPlayer();
			InstallMapWindows();
			InstallEffects();
			InstallEnemy();
			InstallArmor();
			InstallIslands();
			InstallSequenceStation();
			InstallSignals();
			InstallHelpers();
			InstallInventory();
			InstallPlayer();
			InstallGui();
			InstallUi();
			InstallUx();
			AppsFlyerHandler.Register(Container);
			CrossPlatformUserVarsManager.Register(Container);
		}
	}
}
