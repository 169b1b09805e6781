/*
 * Wires the game-over scene's container: a window stimulus source, a localization view factory,
 * several shared helper objects, skill stat services built as soon as the container starts, three
 * element comparers and a long set of declared signals. InstallBindings runs the watch binding
 * first and the signal declarations last. On that path, the only step that reads the container
 * during installation is the localization view binding, which resolves its prefab right away.
 */
#region

using Acme.Gui.Interfaces;
using Containers.Controllers;
using Other;
using Zenject;

#endregion

namespace Installers
{
    public class GameOverInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            InstallWatch();
            // The window stimulus source is one object created here and shared by every consumer.
            Container.Bind<IWindowStimulSource>().FromInstance(new TimerWindowStimulSource(0.03f)).AsSingle();
            // Container.Resolve runs while bindings are still being installed, so a
            // Frostbite.Localization.View must already be resolvable from this container or a
            // parent. That resolved view serves as the prefab, and AsTransient makes every request
            // for IBindableView instantiate a fresh copy of it.
            Container.Bind<IBindableView>().To<Frostbite.Localization.View>().FromComponentInNewPrefab(Container.Resolve<Frostbite.Localization.View>()).AsTransient();
            // FromInstance hands out this one object on every request, so BigWindow,
            // EditContainers and FloatObject each act as a single shared object even without
            // AsSingle.
            Container.Bind<BigWindow>().FromInstance(new BigWindow());
            Container.Bind<EditContainers>().FromInstance(new EditContainers());
            Container.Bind<FloatObject>().FromInstance(new FloatObject());
            // NonLazy makes Zenject construct these nine services when the container finishes
            // building instead of on first request, with constructor parameters filled from the
            // container.
            Container.Bind<StatueCreator>().FromNew().AsSingle().NonLazy();
            Container.Bind<PopupManager>().FromNew().AsSingle().NonLazy();
            Container.Bind<PopupSystem>().FromNew().AsSingle().NonLazy();
            Container.Bind<FeatherFallingStats>().FromNew().AsSingle().NonLazy();
            Container.Bind<FistShiftStats>().FromNew().AsSingle().NonLazy();
            Container.Bind<IntimidatingImpactStats>().FromNew().AsSingle().NonLazy();
            Container.Bind<NecromancyStats>().FromNew().AsSingle().NonLazy();
            Container.Bind<StunningStrikeStats>().FromNew().AsSingle().NonLazy();
            Container.Bind<ZealStats>().FromNew().AsSingle().NonLazy();
            // Three bindings share the IComparerElements contract, so a consumer should take a
            // List<IComparerElements> to receive all three. A plain single Resolve would find
            // several matches and fail.
            Container.Bind<IComparerElements>().To<ComparerAmount>().AsSingle();
            Container.Bind<IComparerElements>().To<ComparerRecent>().AsSingle();
            Container.Bind<IComparerElements>().To<ComparerReward>().AsSingle();

            InstallSignals();
        }

        private void InstallWatch()
        {
            // The watch is created here and returned as the same object to every consumer.
            Container.Bind<WorldWatch>().FromInstance(new WorldWatch());
        }

        private void InstallSignals()
        {
            // Installing the SignalBus in this container gives the declarations below a bus to be
            // fired and subscribed through.
            var bus = Container;
            SignalBusInstaller.Install(bus);
            bus.DeclareSignal<CastEnchancementSignal>();
            bus.DeclareSignal<CastHexSignal>();
            bus.DeclareSignal<CellClickSignal>();
            // OptionalSubscriber lets a signal be fired when nothing subscribes to it. Signals
            // declared without it, such as CastEnchancementSignal above, follow the container's
            // default handling of missing subscribers.
            bus.DeclareSignal<CreateDragCellSignal>().OptionalSubscriber();
            bus.DeclareSignal<DisableDragCellSignal>().OptionalSubscriber();
            bus.DeclareSignal<EditContainerSignal>();
            bus.DeclareSignal<EditInContainerSignal>().OptionalSubscriber();
            bus.DeclareSignal<EditOutContainerSignal>().OptionalSubscriber();
            bus.DeclareSignal<EditQuantityContainerSignal>().OptionalSubscriber();
            bus.DeclareSignal<EditQuantityHeadSignal>().OptionalSubscriber();
            bus.DeclareSignal<EditTexWindowSignal>();
            bus.DeclareSignal<EnchancementEffectSignal>();
            bus.DeclareSignal<EnchancementResultSignal>();
            bus.DeclareSignal<EnchancementWindowRulesSignal>();
            bus.DeclareSignal<EnchancementWindowSignal>();
            bus.DeclareSignal<ExaminationCheckedSignal>().OptionalSubscriber();
            bus.DeclareSignal<ExaminationSignal>();
            bus.DeclareSignal<FilterInSignal>().OptionalSubscriber();
            bus.DeclareSignal<FilterOutSignal>().OptionalSubscriber();
            bus.DeclareSignal<FilterTexInSignal>().OptionalSubscriber();
            bus.DeclareSignal<FilterTexOutSignal>().OptionalSubscriber();
            bus.DeclareSignal<GetBigWindowSignal>().OptionalSubscriber();
            // Each closed generic type is a separate signal, so the CellContainer and
            // StackContainer variants are declared one by one, and subscribers must name the exact
            // type argument.
            bus.DeclareSignal<GetCellContainerSignal<CellContainer>>().OptionalSubscriber();
            bus.DeclareSignal<GetCellContainerSignal<StackContainer>>().OptionalSubscriber();
            bus.DeclareSignal<GetCellSignal>().OptionalSubscriber();
            bus.DeclareSignal<GetSetFloatObjectSignal>().OptionalSubscriber();
            bus.DeclareSignal<GetWearWindowSignal>().OptionalSubscriber();
            bus.DeclareSignal<GetThrowController>().OptionalSubscriber();
            bus.DeclareSignal<GetThrowStorage>().OptionalSubscriber();
            bus.DeclareSignal<HexWindowSignal>();
            bus.DeclareSignal<HexWindowRulesSignal>();
            bus.DeclareSignal<HexWindowUpdateSignal>();
            bus.DeclareSignal<HexEffectSignal>();
            bus.DeclareSignal<HoldTag>().OptionalSubscriber();
            bus.DeclareSignal<InventoryButtonSignal>().OptionalSubscriber();
            bus.DeclareSignal<IsDropUpdateSignal>().OptionalSubscriber();
            bus.DeclareSignal<ItemClickSignal>().OptionalSubscriber();
            bus.DeclareSignal<ItemEnterSignal>().OptionalSubscriber();
            bus.DeclareSignal<ItemExitSignal>().OptionalSubscriber();
            bus.DeclareSignal<SetAboutSettingsSignal>().OptionalSubscriber();
            bus.DeclareSignal<SetInactiveSignal>().OptionalSubscriber();
            bus.DeclareSignal<SetObjectCountSignal>().OptionalSubscriber();
            bus.DeclareSignal<SetObjectSignal>().OptionalSubscriber();
            bus.DeclareSignal<SetObjectTags>().OptionalSubscriber();
            bus.DeclareSignal<SortAllInSignal>().OptionalSubscriber();
            bus.DeclareSignal<SortAllOutSignal>().OptionalSubscriber();
            bus.DeclareSignal<SortInSignal>().OptionalSubscriber();
            bus.DeclareSignal<SortOutSignal>().OptionalSubscriber();
            bus.DeclareSignal<SortTexInSignal>().OptionalSubscriber();
            bus.DeclareSignal<SortTexOutSignal>().OptionalSubscriber();
            bus.DeclareSignal<SpeedTalkSignal>();
            bus.DeclareSignal<StatueCreatedSignal>().OptionalSubscriber();
            bus.DeclareSignal<StatueWindowRulesSignal>();
            bus.DeclareSignal<StatueWindowSignal>();
            bus.DeclareSignal<StatueLookSignal>().OptionalSubscriber();
            bus.DeclareSignal<UpdateHealthBarSignal>().OptionalSubscriber();
            bus.DeclareSignal<UpdateManaBarSignal>().OptionalSubscriber();
            bus.DeclareSignal<UpdateWearEnergySignal>().OptionalSubscriber();
            bus.DeclareSignal<WeaponWindowSignal>();
            bus.DeclareSignal<WeaponWindowRulesSignal>();
            bus.DeclareSignal<WeaponWindowUpdateSignal>();
            bus.DeclareSignal<WeaponEffectSignal>();
            bus.DeclareSignal<WeaponEffectedSignal>();
            bus.DeclareSignal<WeaponEffSignal>();
        }

        private void InstallHelpers()
        {
            Container.Bind<Looter>().FromNew().AsSingle();
            Container.Bind<ContainerFiller>().FromNew().AsSingle();
            Container.Bind<StaticView>().FromNew().AsSingle();
        }

        private void InstallManagers()
        {
            EnterTo<UI.Creating.CellsWindowManager>();
            EnterTo<Entities.Sorts.SortsWindowManager>();
            EnterTo<QuantityWindowManager>();
            EnterTo<TexWindowManager>();
            Entities.Managers.LocalizationsManager.UpdateTexts(Container.Resolve<IBindableView>());
        }

        private void EnterTo<T>() where T : IWindowManager
        {
            Container.Resolve<T>().EnterTo();
        }
    }
}
