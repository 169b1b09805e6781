using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Acme.Gui.Controllers;
using Advertising.Enums;
using Containers.Models;
using DefaultNamespace;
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
        // A status storage (its next level takes two wood) is opened: its panel shows in the backpack
        // window. Its upgrade clicked with the wood in the backpack takes the wood and levels it up; without
        // it, the alert of the resources lacking opens and the level stays.
        [Theory]
        [InlineData(2, 1, 0)]
        [InlineData(1, 0, 1)]
        public void AStatusStorageUpgradesWithTheThingsItTakes(int wood, int level, int left)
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
                Entries = new[] { new LongEntry(0) { Key = "Level" } }
            } };
            var component = new GameObject("Canopy").AddComponent<UIStationComponent>();
            JsonUtility.FromJsonOverwrite("{\"_station\":\"statusstorage\"}", component);
            var stations = container.Resolve<StationManager>();
            stations.Add(component, Vector3.zero);
            var backpack = container.Resolve<PlayerBackpacksManager>().GetLargeBackpack();
            backpack.Put("wood", wood);

            container.Resolve<OpenStation>().Invoke("statusstorage");
            var view = container.Resolve<UIStatusStoragePanel>();
            Assert.Same(container.Resolve<Survival.Views.UIBackpackView>().Main, view.transform.parent);
            Taps.Tap((UISimpleButton)typeof(UIStatusStoragePanel).GetField("_upgrade", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view));

            Assert.Equal(level, stations.FindInstance(component.Uid).Level);
            Assert.Equal(left, backpack.Count("wood"));
            Assert.Equal(level == 0, container.Resolve<WindowsController>().HasOpen<AlertPopupManager>());
        }

        // The status storage's cure button, its countdown over (none was started), tapped: the health video
        // plays once an ad is ready, and the health regeneration is on.
        [Fact]
        public void TheStatusStoragesCureButtonOnceUnlockedPlaysTheHealthVideo()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            container.Resolve<Stations>().List = new List<Station> { new Station
            {
                Uid = "canopy", Kind = "statusstorage", Recipes = new StationRecipe[0], Upgrades = new StationUpgrade[0],
                Entries = new[] { new LongEntry(0) { Key = "Level" } }
            } };
            var component = new GameObject("Canopy").AddComponent<UIStationComponent>();
            JsonUtility.FromJsonOverwrite("{\"_station\":\"statusstorage\"}", component);
            container.Resolve<StationManager>().Add(component, Vector3.zero);
            var regeneration = container.Resolve<HealthRegenerationSettings>();
            regeneration.IsActive = false;

            container.Resolve<OpenStation>().Invoke("statusstorage");
            EngineLoop.Frame();
            var view = container.Resolve<UIStatusStoragePanel>();
            Taps.Tap((UISimpleButton)typeof(UIStatusStoragePanel).GetField("_cureButtonForPaidVersion", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view));
            try
            {
                TestAds.Fill = true;
                container.Resolve<AdvertiseShow>().Preload(AdvertiseType.Video);
            }
            finally
            {
                TestAds.Fill = false;
            }

            Assert.True(regeneration.IsActive);
        }
    }
}
