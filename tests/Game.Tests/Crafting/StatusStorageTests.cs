using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Acme.Gui.Controllers;
using Containers.Models;
using Game.Tests.Inventory;
using GoogleMobileAds.Api;
using Start;
using Survival.Components;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;
using Survival.Models;
using Survival.Signals;
using Survival.Views.UIPanels;
using Survival.Widgets.UI.Button;
using Survival.Windows;
using Things.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests.Crafting
{
    public class StatusStorageTests
    {
        // A status storage (its next level, 1, takes two wood) is opened: its panel shows in the backpack
        // window. Its upgrade clicked with the wood in the backpack takes the wood and levels it up; without
        // it, the alert of the resources lacking opens and the level stays; at its top level it takes nothing,
        // the level stays and no alert opens.
        [Theory]
        [InlineData(0, 2, 1, 0)]
        [InlineData(0, 1, 0, 1)]
        [InlineData(1, 2, 1, 2)]
        public void AStatusStorageUpgradesWithTheThingsItTakes(int start, int wood, int level, int left)
        {
            var (container, reached, view) = Opened(start, wood);
            Assert.Same(container.Resolve<Survival.Views.UIBackpackView>().Main, view.transform.parent);
            Taps.Tap(Field<UISimpleButton>(view, "_upgrade"));

            Assert.Equal(level, reached());
            Assert.Equal(left, container.Resolve<PlayerBackpacksManager>().GetLargeBackpack().Count("wood"));
            Assert.Equal(level == 0, container.Resolve<WindowsController>().HasOpen<AlertPopupManager>());
        }

        // The status storage's health video, from its cure button (its countdown over: none was started) and
        // from its video button, watched: the regeneration it gives is on, and stays on as it is watched again.
        [Fact]
        public void AStatusStoragesHealthVideoTurnsTheRegenerationOnAndKeepsItOn()
        {
            var (container, _, view) = Opened(0, 0);
            var regeneration = container.Resolve<HealthRegenerationSettings>();
            regeneration.IsActive = false;
            EngineLoop.Frame();
            try
            {
                TestAds.Fill = true;
                Taps.Tap(Field<UISimpleButton>(view, "_cureButtonForPaidVersion"));
                Assert.True(regeneration.IsActive);
                Taps.Tap(Field<UISimpleButton>(view, "_statusVideo"));
                Assert.True(regeneration.IsActive);
            }
            finally
            {
                TestAds.Fill = false;
                regeneration.IsActive = false;
            }
        }

        private static T Field<T>(UIStatusStoragePanel view, string name) =>
            (T)typeof(UIStatusStoragePanel).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);

        // A status storage (its next level, 1, takes two wood) at the level given, opened with the wood given in the
        // backpack; its level is read through the function returned.
        private static (Zenject.DiContainer, System.Func<int>, UIStatusStoragePanel) Opened(int level, int wood)
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            Inventory.AddItemsTests.EmptyBag(host.Context.Container);
            var container = host.Context.Container;
            container.Resolve<Stations>().List = new List<Station> { new Station
            {
                Uid = "canopy", Kind = "statusstorage", Recipes = new StationRecipe[0],
                Upgrades = new[] { new StationUpgrade { Level = 1, Ingredients = new[] { new Ingredient { Thing = "wood", Amount = 2 } } } },
                Entries = new[] { new LongEntry(level) { Key = "Level" } }
            } };
            var component = new GameObject("Canopy").AddComponent<UIStationComponent>();
            JsonUtility.FromJsonOverwrite("{\"_station\":\"statusstorage\"}", component);
            var stations = container.Resolve<StationManager>();
            stations.Add(component, Vector3.zero);
            container.Resolve<PlayerBackpacksManager>().GetLargeBackpack().Put("wood", wood);

            container.Resolve<OpenStation>().Invoke("statusstorage");
            return (container, () => stations.FindInstance(component.Uid).Level, container.Resolve<UIStatusStoragePanel>());
        }
    }
}
