using System.Collections.Generic;
using System.Linq;
using Containers.Models;
using Game.Tests.Inventory;
using Start;
using Survival.Components;
using Survival.Controllers;
using Survival.Models;
using Things.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests.Crafting
{
    public class StationProcessTests
    {
        [Fact]
        public void ABuiltStationRunsItsProcessOverTimeAndPutsTheResultInItsOutput()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            var items = InventoryTests.Database();
            var recipe = new StationRecipe
            {
                Uid = "stone", Duration = 10,
                Consume = new[] { new Ingredient { Thing = "wood", Amount = 2 } },
                Result = new[] { new Ingredient { Thing = "stone", Amount = 1 } }
            };
            var furnace = new Station
            {
                Uid = "furnace", Kind = "furnace", Recipes = new[] { recipe }, Upgrades = new StationUpgrade[0],
                Containers = new[] { new Storage.Settings("in", 2), new Storage.Settings("out", 1) }
            };
            furnace.Inject(items);
            container.Resolve<Stations>().List = new List<Station> { furnace };
            var component = new GameObject("Furnace").AddComponent<UIStationComponent>();
            JsonUtility.FromJsonOverwrite("{\"_station\":\"furnace\"}", component);
            var stations = container.Resolve<StationManager>();
            var processes = container.Resolve<ProcessesManager>();

            // The builder hands the built station over; the player puts wood in and picks the recipe.
            stations.Add(component, Vector3.zero);
            var instance = stations.FindInstance(component.Uid);
            instance.StorageInput.Cells[0].Put((ThingType)"wood", 5);
            instance.SetRecipe(0);
            EngineLoop.Frame();
            Assert.Equal(1, processes.GetCurrent());

            // 25 seconds go by: two stones are made of four wood, and the station, short of wood, rests.
            instance.Data.First(x => x.Key == "Timestamp").Value -= 25000;
            EngineLoop.Frame();
            Assert.Equal(2, instance.StorageOutput.Cells[0].Quantity);
            Assert.Equal("stone", instance.GetItemInOutput(0));
            Assert.Equal(1, instance.StorageInput.Cells[0].Quantity);
            Assert.Equal(0, processes.GetCurrent());
        }
    }
}
