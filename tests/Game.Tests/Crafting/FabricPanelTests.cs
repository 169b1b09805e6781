/*
 * Drives a fabric station through its panel in a loaded game scene. The constructor registers a
 * station whose only recipe makes one stone from two wood, and it opens that station's instance.
 * It also fills the player's backpack and lets FabricManager lay out the panel's cells. Helpers
 * read the panel's private fields by reflection, click a grid cell by the index of the player's
 * cell holding a thing, and sum what the player holds. The tests then move wood into the station,
 * move its timestamp back, and take or speed up what it made.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Advertising.Enums;
using Containers.Controllers;
using Containers.Models;
using DefaultNamespace;
using Game.Tests.Inventory;
using GoogleMobileAds.Api;
using Start;
using Survival.Components;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;
using Survival.Models;
using Survival.Views.Panels;
using Survival.Views.UIPanels;
using Survival.Widgets;
using Survival.Widgets.UI.Button;
using Survival.Widgets.UI.Cells_Controllers;
using Survival.Windows.Panels;
using Things.Models;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Zenject;

namespace Game.Tests.Crafting
{
    public class FabricPanelTests
    {
        private readonly StationInstance _instance;
        private readonly StackContainer _player;
        private readonly UIFabricPanel _view;
        private readonly List<UIDragItemCell> _cells;
        private readonly DiContainer _container;

        // The player opens a built fabric holding five wood and a stone: its panel lays the player's cells, then the station's.
        public FabricPanelTests()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            Inventory.AddItemsTests.EmptyBag(host.Context.Container);
            _container = host.Context.Container;
            var items = InventoryTests.Database();
            // The test database is copied into the scene's own Items object through JSON, so that
            // object keeps its identity but holds the test things.
            JsonUtility.FromJsonOverwrite(JsonUtility.ToJson(items), _container.Resolve<Items>());
            var recipe = new StationRecipe
            {
                Uid = "stone", Duration = 10,
                Consume = new[] { new Ingredient { Thing = "wood", Amount = 2 } },
                Result = new[] { new Ingredient { Thing = "stone", Amount = 1 } }
            };
            var fabric = new Station
            {
                Uid = "fabric", Kind = "fabric", Recipes = new[] { recipe }, Upgrades = new StationUpgrade[0],
                Containers = new[] { new Storage.Settings("in", 2), new Storage.Settings("out", 1) }
            };
            // The station gets the same item database that was copied into Items, so its recipe's
            // things match the player's things.
            fabric.Inject(items);
            _container.Resolve<Stations>().List = new List<Station> { fabric };
            var stations = _container.Resolve<StationManager>();
            var component = new GameObject("Fabric").AddComponent<UIStationComponent>();
            JsonUtility.FromJsonOverwrite("{\"_station\":\"fabric\"}", component);
            stations.Add(component, Vector3.zero);
            // The instance is set as Opened directly, since nothing in this constructor goes
            // through OpenStation.
            _instance = stations.Opened = stations.FindInstance(component.Uid);
            _player = _container.Resolve<PlayerBackpacksManager>().PlayerContainer;
            _player.Put("wood", 5);
            _player.Put("stone", 1);

            var manager = _container.Resolve<FabricManager>();
            _view = _container.Resolve<UIFabricPanel>();
            // Attach gives the manager a parent transform and Listen starts it; only after this
            // does the panel's input grid hold the cells read below.
            manager.Attach(new GameObject("Backpack").transform);
            manager.Listen();
            // The grid's children are filtered to those carrying a UIDragItemCell; the player's
            // cells are laid first, so grid index i matches player cell i.
            _cells = Field<UIDragContainerDisplay>("_gridInput").Container.Cast<Transform>()
                .Select(x => x.GetComponent<UIDragItemCell>()).Where(x => x != null).ToList();
        }

        /// <summary>
        /// Reads a private instance field declared on UIStationAbstractPanel from the fabric panel;
        /// a wrong name makes GetField return null, and the call then throws.
        /// </summary>
        private T Field<T>(string name) =>
            (T)typeof(UIStationAbstractPanel).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_view);

        /// <summary>
        /// Finds the first non-empty player cell holding the thing and presses the grid cell at the
        /// same index; if no cell holds it, FindIndex gives -1 and the indexer throws.
        /// </summary>
        private void Click(string thing) =>
            _cells[_player.Cells.ToList().FindIndex(c => !c.IsEmpty() && c.Thing.Uid == thing)].OnPointerDown(new PointerEventData(EventSystem.current));

        /// <summary>
        /// Sums across all of the player's cells, so a stack split over several cells counts as one
        /// total.
        /// </summary>
        private int Held(string thing) => _player.Cells.Where(c => !c.IsEmpty() && c.Thing.Uid == thing).Sum(c => c.Quantity);

        [Fact]
        public void TheFabricsPanelTakesWhatItsRecipeConsumesRefusesTheRestAndGivesWhatItMadeToThePlayer()
        {
            // Stone is no recipe's resource: it stays with the player. The wood goes in and its recipe is chosen.
            Click("stone");
            Assert.Equal(1, Held("stone"));
            Click("wood");
            Assert.Equal(0, Held("wood"));
            Assert.Equal(5, _instance.StorageInput.Cells[0].Quantity);
            Assert.True(_instance.Manufacture.RecipeIsActual());

            // 25 seconds: two stones of four wood; the one wood left is short of the recipe.
            _instance.Data.First(x => x.Key == "Timestamp").Value -= 25000;
            EngineLoop.Frame();
            Assert.Equal(1, _instance.StorageInput.Cells[0].Quantity);
            Assert.Equal(2, _instance.StorageOutput.Cells[0].Quantity);

            // Take all moves both stones to the player, who already held one: 1 + 2 = 3.
            Taps.Tap(Field<UISimpleButton>("_takeAll"));
            Assert.Equal(3, Held("stone"));
            Assert.True(_instance.StorageOutput.Cells[0].IsEmpty());
        }

        [Fact]
        public void TheSpeedUpsVideoGivesTheTimeLeftOnlyOnceItHasPlayed()
        {
            Click("wood");
            // No video is loaded yet, so the speed-up tap makes nothing.
            Taps.Tap(Field<UISimpleButton>("_speedUp"));
            Assert.True(_instance.StorageOutput.Cells[0].IsEmpty());

            try
            {
                // Fill is set only while Preload runs and is reset in finally, so a throwing
                // preload does not leave the static set for later tests.
                TestAds.Fill = true;
                _container.Resolve<AdvertiseShow>().Preload(AdvertiseType.Video);
            }
            finally
            {
                TestAds.Fill = false;
            }
            // Once the preloaded video has played, the time left is granted: one stone is made and
            // 5 - 2 = 3 wood stay in the input.
            Assert.Equal(1, _instance.StorageOutput.Cells[0].Quantity);
            Assert.Equal(3, _instance.StorageInput.Cells[0].Quantity);
        }
    }
}
