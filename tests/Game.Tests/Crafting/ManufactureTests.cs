/*
 * Drives a manufacture station through the game scene from its opening to the collection of its
 * output. A one-recipe station is built and listed, and a component naming its kind is added to
 * the station manager. The player's bag gets any wood, and the station is opened by kind. Its
 * panel's recipe pick and input drop start production, the stored timestamp is moved back between
 * two frames so the recipe can finish, and the take button moves the output into the player's bag.
 * The station must be injected and listed before the component is added, so that the manager finds
 * it by kind.
 */
using System.Collections.Generic;
using System.Linq;
using Containers.Models;
using Game.Tests.Inventory;
using Start;
using Survival.Components;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;
using Survival.Models;
using Survival.Signals;
using Survival.Views.Panels;
using Things.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests.Crafting
{
    public class ManufactureTests
    {
        // A manufacture (two wood make a stone in ten seconds) is opened: its panel shows in the backpack
        // window. Its recipe chosen and the drop on its input clicked, the player's wood goes in and makes
        // stones, which its take button collects into the player's backpack; without wood the recipe
        // chooses nothing and nothing is taken or made.
        [Theory]
        [InlineData(3, 0, 1)]
        [InlineData(0, 0, 0)]
        public void AManufactureMakesItsRecipeFromTheWoodItTakes(int wood, int left, int stones)
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            Inventory.AddItemsTests.EmptyBag(host.Context.Container);
            var container = host.Context.Container;
            var station = new Station
            {
                Uid = "workshop", Kind = "manufacture", Upgrades = new StationUpgrade[0],
                Recipes = new[] { new StationRecipe { Uid = "stone", Duration = 10,
                    Consume = new[] { new Ingredient { Thing = "wood", Amount = 2 } },
                    Result = new[] { new Ingredient { Thing = "stone", Amount = 1 } } } },
                Containers = new[] { new Storage.Settings("in", 2), new Storage.Settings("out", 1) }
            };
            station.Inject(InventoryTests.Database());
            container.Resolve<Stations>().List = new List<Station> { station };
            var component = new GameObject("Workshop").AddComponent<UIStationComponent>();
            // Sets the component's private serialized field to the kind the station was listed
            // under and the kind opened below.
            JsonUtility.FromJsonOverwrite("{\"_station\":\"manufacture\"}", component);
            var stations = container.Resolve<StationManager>();
            stations.Add(component, Vector3.zero);
            // The instance that the manager's Add created, found by the component's Uid, is where
            // the storages and data entries are read.
            var instance = stations.FindInstance(component.Uid);
            var player = container.Resolve<PlayerBackpacksManager>().PlayerContainer;
            if (wood > 0)
                player.Put("wood", wood);

            container.Resolve<OpenStation>().Invoke("manufacture");
            var view = container.Resolve<UIManufacturePanel>();
            Assert.True(view.gameObject.activeSelf);
            // Index 0 is the station's only recipe.
            view.RecieptsButtons.OnSelect(0);
            // Drops from the player's container onto the first input cell, as a drop onto the
            // input would.
            view.Drop.OnFilter(instance.StorageInput.Cells[0], 0, player);
            EngineLoop.Frame();
            // Moves the instance's stored start time back by 10000 so that the next frame treats
            // the recipe's time as passed instead of waiting it out.
            instance.Data.First(x => x.Key == "Timestamp").Value -= 10000;
            EngineLoop.Frame();

            // With 3 wood, no wood stays with the player and one stone is made from two of it;
            // with none, both counts stay 0.
            Assert.Equal(left, player.Cells.Where(c => c.Contains("wood")).Sum(c => c.Quantity));
            Assert.Equal(stones, instance.StorageOutput.Cells.Where(c => c.Contains("stone")).Sum(c => c.Quantity));
            Taps.Tap(view.Take);
            Assert.Equal(stones, player.Cells.Where(c => c.Contains("stone")).Sum(c => c.Quantity));
            // Every output cell is empty after the take, in both cases.
            Assert.True(instance.StorageOutput.Cells.All(c => c.IsEmpty()));
        }
    }
}
