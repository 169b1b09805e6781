/*
 * Builds the game-over scene's windows, creatures, description adapters, calculators and effect
 * objects from an editable asset, mostly by reading values off the SettingsHolder. Windows are
 * loaded by name from Resources, and each becomes one prefab instance on first request. Many
 * objects are constructed right inside InstallBindings, so every dependency they resolve, such as
 * Timer and the SettingsHolder, has to be available when this installer runs, not later.
 */
#region

using System.Collections.Generic;
using Acme.Gui.Interfaces;
using Acme.Interfaces;
using Acme.Utils;
using Other;
using Survival.Models;
using UnityEngine;
using Zenject;
using Object = UnityEngine.Object;

#endregion

namespace Installers
{
    /// <summary>
    /// CreateAssetMenu adds an entry under Installers so the asset can be created in the editor;
    /// the starting ingredients are assigned on that asset.
    /// </summary>
    [CreateAssetMenu(fileName = "GameOverSettingsInstaller", menuName = "Installers/GameOverSettingsInstaller")]
    public class GameOverSettingsInstaller : ScriptableObjectInstaller<GameOverSettingsInstaller>
    {
        [SerializeField] private StartIngridients _startIngridients;

        public override void InstallBindings()
        {
            BindWindow<UI.Creating.QuantityWindow>("QuantityWindow");
            BindWindow<UI.Creating.TexWindow>("TexWindow");
            BindWindow<CellsWindow>("CellsWindow");
            BindWindow<SortsWindow>("SortsWindow");
            // The Elf is exposed only through IObject, so asking for Headless.Elf itself finds no
            // binding here.
            Container.Bind<IObject>().To<Headless.Elf>().FromInstance(new Headless.Elf()).AsSingle().NonLazy();
            // Timer is resolved immediately to build the Lich, so it must come from a parent
            // container or an earlier binding.
            Container.Bind<Headless.Lich>().FromInstance(new Headless.Lich(Container.Resolve<Timer>())).AsSingle().NonLazy();
            // Bindings without a scope still hand out this one constructed object, since
            // FromInstance always returns it.
            Container.Bind<ColorAdapter>().FromInstance(new ColorAdapter(Container.Resolve<Bootstrap.SettingsHolder>().LightColor, Container.Resolve<Bootstrap.SettingsHolder>().LightColorBorder));
            Container.Bind<UpTitleDragWindow>().FromInstance(new UpTitleDragWindow(Container.Resolve<Bootstrap.SettingsHolder>().CenterPanelName));
            Container.Bind<OtherTitleDragWindow>().FromInstance(new OtherTitleDragWindow(Container.Resolve<Bootstrap.SettingsHolder>().RightPanelName, Container.Resolve<Bootstrap.SettingsHolder>().LeftPanelName, Container.Resolve<Bootstrap.SettingsHolder>().RightPanelTag, Container.Resolve<Bootstrap.SettingsHolder>().LeftPanelTag));
            Container.Bind<IdlePanelTitle>().FromInstance(new IdlePanelTitle(Container.Resolve<Bootstrap.SettingsHolder>().IdlePanelName));
            Container.Bind<DescriptionComponent>().FromInstance(new DescriptionComponent(
                    Container.Resolve<Bootstrap.SettingsHolder>().HealthName,
                    Container.Resolve<Bootstrap.SettingsHolder>().ManaName,
                    Container.Resolve<Bootstrap.SettingsHolder>().DefenceName,
                    Container.Resolve<Bootstrap.SettingsHolder>().AttackName))
                .AsSingle()
                .NonLazy();
            Container.Bind<StatueDecAdapter>().FromInstance(new StatueDecAdapter(
                    Container.Resolve<Bootstrap.SettingsHolder>().StatueName,
                    Container.Resolve<Bootstrap.SettingsHolder>().OtherAndLoot,
                    Container.Resolve<Bootstrap.SettingsHolder>().DialogExclusive,
                    Container.Resolve<Bootstrap.SettingsHolder>().DialogSpecial,
                    Container.Resolve<Bootstrap.SettingsHolder>().DialogExalted,
                    Container.Resolve<Bootstrap.SettingsHolder>().DialogCore,
                    Container.Resolve<Bootstrap.SettingsHolder>().DialogUnique))
                .AsSingle()
                .NonLazy();
            Container.Bind<WeaponDecAdapter>().FromInstance(new WeaponDecAdapter(
                    Container.Resolve<Bootstrap.SettingsHolder>().ItemName,
                    Container.Resolve<Bootstrap.SettingsHolder>().ItemInfo,
                    Container.Resolve<Bootstrap.SettingsHolder>().Crit,
                    Container.Resolve<Bootstrap.SettingsHolder>().CritChance))
                .AsSingle()
                .NonLazy();
            Container.Bind<EnchancementDecAdapter>().FromInstance(new EnchancementDecAdapter(
                    Container.Resolve<Bootstrap.SettingsHolder>().RuneName,
                    Container.Resolve<Bootstrap.SettingsHolder>().PositiveEffec,
                    Container.Resolve<Bootstrap.SettingsHolder>().NegativeEffect))
                .AsSingle()
                .NonLazy();
            // The hex and enchantment adapters receive the same positive and negative effect
            // values and differ only in their name value.
            Container.Bind<HexDecAdapter>().FromInstance(new HexDecAdapter(
                    Container.Resolve<Bootstrap.SettingsHolder>().CurseName,
                    Container.Resolve<Bootstrap.SettingsHolder>().PositiveEffec,
	                Container.Resolve<Bootstrap.SettingsHolder>().NegativeEffect))
                .AsSingle()
                .NonLazy();
            // JeweleryInterval has to be bound before the next line, which resolves IInit<string>
            // at once to build the calculator adapter.
            Container.Bind<IInit<string>>().FromInstance(new JeweleryInterval());
            Container.Bind<HeadlessCalculatorAdapter>().FromInstance(new HeadlessCalculatorAdapter(Container.Resolve<IInit<string>>()));
            Container.Bind<HobsgobGnome>().FromInstance(new HobsgobGnome());
            Container.Bind<BigBonusCalculator>().FromInstance(new BigBonusCalculator(
                    Container.Resolve<Bootstrap.SettingsHolder>().DuplicateName,
                    Container.Resolve<Bootstrap.SettingsHolder>().DefaultName,
                    Container.Resolve<Bootstrap.SettingsHolder>().ChainLightingName,
                    Container.Resolve<Bootstrap.SettingsHolder>().AdrenalineRushName,
                    Container.Resolve<Bootstrap.SettingsHolder>().GrowName))
                .AsSingle()
                .NonLazy();
            Container.Bind<WatchUtil>().FromInstance(new WatchUtil());
            Container.Bind<Adapter>().FromInstance(new Adapter()).AsSingle().NonLazy();
            Container.Bind<ComprDate>().FromInstance(new ComprDate());
            Container.Bind<WindowStatuesTitleButtons>().FromInstance(new WindowStatuesTitleButtons(Container.Resolve<Bootstrap.SettingsHolder>().QuickSortInName, Container.Resolve<Bootstrap.SettingsHolder>().QuickSortOutName));

            // The starting ingredients assigned on the asset become one shared instance.
            Container.BindInstance(_startIngridients)
                .AsSingle();
            // One empty list of cell lists is shared by every consumer, so items added by one are
            // seen by all the others.
            Container
                .Bind<List<List<ICell>>>()
                .FromInstance(new List<List<ICell>>())
                .AsSingle();

            // The effect is exposed only as IHide and combines three EventSingatureHolder values
            // with three effect values from the SettingsHolder. NonLazy registers it for startup,
            // though the object itself already exists here.
            Container
                .Bind<IHide>()
                .FromInstance(
                     new Effect(
                         EventSingatureHolder.ChanceOhitExperience,
                         EventSingatureHolder.ChanceOhitMana,
                         EventSingatureHolder.GoldenInfinityName,
                         Container.Resolve<Bootstrap.SettingsHolder>().PositiveEffec,
                         Container.Resolve<Bootstrap.SettingsHolder>().NeutralEffect,
                         Container.Resolve<Bootstrap.SettingsHolder>().NegativeEffect))
                .AsSingle()
                .NonLazy();
        }

        /// <summary>
        /// The prefab name must match an asset inside a Resources folder, since Resources.Load
        /// returns null when nothing of type T is found under that name.
        /// </summary>
        private void BindWindow<T>(string prefabName)
            where T : Object
        {
            var prefab = Resources.Load<T>(prefabName);
            BindWindow(prefab);
        }

        /// <summary>
        /// FromComponentInNewPrefab with AsSingle instantiates the prefab once, on first request,
        /// and hands out its T component from then on.
        /// </summary>
        private void BindWindow<T>(T prefab)
            where T : Object
        {
            Container
                .Bind<T>()
                .FromComponentInNewPrefab(prefab)
                .AsSingle();
        }
    }
}
