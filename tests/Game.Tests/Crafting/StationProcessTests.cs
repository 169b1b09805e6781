/*
 * Runs furnaces through ProcessesManager in a loaded game scene. The constructor registers a
 * furnace whose recipe makes one stone from two wood in a duration of 10. Furnace adds one built
 * instance with five wood in its first input cell and its recipe set. The tests step frames and
 * move the instance's timestamp back to make time pass. They then read the output, the input, and
 * the current and maximum process counts.
 */
using System.Collections.Generic;
using System.Linq;
using Acme.Gui.Controllers;
using Containers.Models;
using Game.Tests.Inventory;
using Start;
using Survival.Components;
using Survival.Controllers;
using Survival.Controllers.Processes.Windows.NeedMore;
using Survival.Models;
using Things.Models;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Crafting
{
    public class StationProcessTests
    {
        private readonly DiContainer _container;
        private readonly StationManager _stations;
        private readonly ProcessesManager _processes;

        public StationProcessTests()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            _container = host.Context.Container;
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
            _container.Resolve<Stations>().List = new List<Station> { furnace };
            _stations = _container.Resolve<StationManager>();
            _processes = _container.Resolve<ProcessesManager>();
        }

        // The builder hands a built furnace over; the player puts wood in and picks the recipe.
        private StationInstance Furnace()
        {
            var component = new GameObject("Furnace").AddComponent<UIStationComponent>();
            JsonUtility.FromJsonOverwrite("{\"_station\":\"furnace\"}", component);
            _stations.Add(component, Vector3.zero);
            var instance = _stations.FindInstance(component.Uid);
            // The thing is cast from its uid string because the input cell's Put takes a ThingType
            // here.
            instance.StorageInput.Cells[0].Put((ThingType)"wood", 5);
            // Index 0 is the furnace's only recipe.
            instance.SetRecipe(0);
            return instance;
        }

        [Fact]
        public void ABuiltStationRunsItsProcessOverTimeAndPutsTheResultInItsOutput()
        {
            var instance = Furnace();
            EngineLoop.Frame();
            // One frame after the recipe is set, the furnace takes one process slot.
            Assert.Equal(1, _processes.GetCurrent());

            // 25 seconds go by: two stones are made of four wood, and the station, short of wood, rests.
            instance.Data.First(x => x.Key == "Timestamp").Value -= 25000;
            EngineLoop.Frame();
            Assert.Equal(2, instance.StorageOutput.Cells[0].Quantity);
            Assert.Equal("stone", instance.GetItemInOutput(0));
            Assert.Equal(1, instance.StorageInput.Cells[0].Quantity);
            Assert.Equal(0, _processes.GetCurrent());
        }

        [Fact]
        public void AStationBeyondTheProcessSlotsDoesNotStartAndThePlayerIsToldOfTheLimit()
        {
            // Log lines written before this point are skipped, so the exception search covers only
            // the lines this test adds.
            var logged = Debug.Lines.Count;
            // The processes' data gives three slots.
            for (var i = 0; i < 3; i++)
                Furnace();
            EngineLoop.Frame();
            Assert.Equal(3, _processes.GetMax());
            Assert.Equal(3, _processes.GetCurrent());

            // The fourth furnace is made exactly like the first three, yet its recipe ends up not
            // actual, so the slot limit undoes its SetRecipe call.
            var fourth = Furnace();
            EngineLoop.Frame();
            Assert.Equal(3, _processes.GetCurrent());
            Assert.False(fourth.Manufacture.RecipeIsActual());
            Assert.True(_container.Resolve<WindowsController>().HasOpen<NeedMoreProcessesManager2>());
            Assert.DoesNotContain(Debug.Lines.Skip(logged), l => l.StartsWith("Exception"));
        }
    }
}
