using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Containers.Models;
using Game.Tests.Inventory;
using Start;
using Survival.Components;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;
using Survival.Models;
using Survival.Signals;
using Survival.Views;
using Survival.Widgets;
using Survival.Widgets.UI.Button.Interfaces;
using Survival.Windows.Panels.NewStations.Burner;
using Survival.Windows.Panels.NewStations.Burner.FuelData;
using Things.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests.Crafting
{
    public class BurnerFuelTests
    {
        // A burner (ten seconds a wood, one wood at level 0, one burnt a press) is built and opened: the
        // backpack window shows the burner's panel. The player's wood selected loads as fuel, taken from
        // the player, until the burner is full; a full burner takes no more. Its burn button, pressed while
        // it may burn, burns the wood in its fuel cell and plays the burn animation.
        [Fact]
        public void TheBurnerOpenedLoadsTheWoodSelectedUntilItIsFullAndItsButtonBurns()
        {
            var (container, _) = Burner();
            var player = container.Resolve<PlayerBackpacksManager>().PlayerContainer;
            player.Put("wood", 10);
            var burner = container.Resolve<BurnerManager>();
            var selection = container.Resolve<SelectionManager>();
            int Wood() => player.Cells.Where(c => c.Contains("wood")).Sum(c => c.Quantity);
            void Load()
            {
                selection.Click(player.Cells.ToList().FindIndex(c => c.Contains("wood")), player);
                burner.AddFuel();
            }

            container.Resolve<OpenStation>().Invoke("burner");
            Assert.Same(container.Resolve<UIBackpackView>().Main, container.Resolve<BurnerPanel>().transform.parent);
            Assert.True(burner.IsEmpty());
            Load();
            Assert.False(burner.IsEmpty());
            Assert.Equal(9, Wood());
            Load();
            Assert.Equal(9, Wood());

            var panel = container.Resolve<BurnerPanel>();
            burner.Fuel[0].Put("wood", 1);
            Taps.Tap((UISwitchButton2)typeof(BurnerPanel).GetField("_burnButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel));
            Assert.Equal(0, burner.GetCurrentFuel());
            Assert.True(((Animator)typeof(BurnerPanel).GetField("_burnAnimator", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel)).GetBool("Open"));
        }

        // A burner (ten seconds a wood, one wood at level 0, one burnt a press) built in the world.
        private static (Zenject.DiContainer, UIStationComponent) Burner()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            Inventory.AddItemsTests.EmptyBag(host.Context.Container);
            var container = host.Context.Container;
            JsonUtility.FromJsonOverwrite("{\"_uid\":\"wood\"}", container.Resolve<FuelSettings>());
            var stations = container.Resolve<Stations>();
            stations.List = new List<Station> { new Station
            {
                Uid = "burner", Kind = "burner", Recipes = new StationRecipe[0], Upgrades = new StationUpgrade[0],
                Entries = new[] { new LongEntry(0) { Key = "Level" }, new LongEntry(1) { Key = "Level0" } },
                Containers = new[] { new Storage.Settings("fuel", 1) }, ResourcePerBurn = 1
            } };
            stations.StationsSettings.Add(new StationSettings { Uid = "burner", DurationPerItem = 10, FuelCapacity = 1 });
            var component = new GameObject("Burner").AddComponent<UIStationComponent>();
            JsonUtility.FromJsonOverwrite("{\"_station\":\"burner\"}", component);
            container.Resolve<StationManager>().Add(component, Vector3.zero);
            return (container, component);
        }

        // A burner saved with fuel loaded holds that fuel again as it is opened.
        [Fact]
        public void ABurnerSavedWithFuelLoadedHoldsItAsItIsOpened()
        {
            var (container, component) = Burner();
            container.Resolve<StationManager>().FindInstance(component.Uid).Containers[0].Value = 1;
            // The panel's fuel cells, as its prefab holds them.
            var display = typeof(BurnerPanel).GetField("_dragContainer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(container.Resolve<BurnerPanel>());
            var cell = new GameObject("Cell").AddComponent<BurnerCell>();
            typeof(BurnerCell).GetField("_fireBack", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(cell, new GameObject("Fire"));
            typeof(UIDragContainerDisplay).GetField("_prefab", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(display, cell);

            container.Resolve<OpenStation>().Invoke("burner");

            Assert.Equal(1, container.Resolve<BurnerManager>().GetCurrentFuel());
        }
    }
}
