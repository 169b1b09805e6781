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

namespace Game.Tests.Crafting
{
    public class FabricPanelTests
    {
        private static T Field<T>(string name, object view) =>
            (T)typeof(UIStationAbstractPanel).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);

        [Fact]
        public void TheFabricsPanelTakesWhatItsRecipeConsumesRefusesTheRestAndGivesWhatItMadeToThePlayer()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            var items = InventoryTests.Database();
            JsonUtility.FromJsonOverwrite(JsonUtility.ToJson(items), container.Resolve<Items>());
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
            fabric.Inject(items);
            container.Resolve<Stations>().List = new List<Station> { fabric };
            var stations = container.Resolve<StationManager>();
            var component = new GameObject("Fabric").AddComponent<UIStationComponent>();
            JsonUtility.FromJsonOverwrite("{\"_station\":\"fabric\"}", component);
            stations.Add(component, Vector3.zero);
            var instance = stations.Opened = stations.FindInstance(component.Uid);
            var player = container.Resolve<PlayerBackpacksManager>().PlayerContainer;
            player.Put("wood", 5);
            player.Put("stone", 1);

            // The player opens the fabric: its panel lays the player's cells, then the station's.
            var manager = container.Resolve<FabricManager>();
            var view = container.Resolve<UIFabricPanel>();
            manager.Attach(new GameObject("Backpack").transform);
            manager.Listen();
            var cells = Field<UIDragContainerDisplay>("_gridInput", view).Container.Cast<Transform>()
                .Select(x => x.GetComponent<UIDragItemCell>()).Where(x => x != null).ToList();
            void Click(int index) => cells[index].OnPointerDown(new PointerEventData(EventSystem.current));
            int Held(string thing) => player.Cells.Where(c => !c.IsEmpty() && c.Thing.Uid == thing).Sum(c => c.Quantity);

            // Stone is no recipe's resource: it stays with the player. The wood goes in and its recipe is chosen.
            Click(player.Cells.ToList().FindIndex(c => !c.IsEmpty() && c.Thing.Uid == "stone"));
            Assert.Equal(1, Held("stone"));
            Click(player.Cells.ToList().FindIndex(c => !c.IsEmpty() && c.Thing.Uid == "wood"));
            Assert.Equal(0, Held("wood"));
            Assert.Equal(5, instance.StorageInput.Cells[0].Quantity);
            Assert.True(instance.Manufacture.RecipeIsActual());

            // 25 seconds: two stones of four wood; the one wood left is short of the recipe.
            instance.Data.First(x => x.Key == "Timestamp").Value -= 25000;
            EngineLoop.Frame();
            Assert.Equal(1, instance.StorageInput.Cells[0].Quantity);
            Assert.Equal(2, instance.StorageOutput.Cells[0].Quantity);

            Field<UISimpleButton>("_takeAll", view).OnClick();
            Assert.Equal(3, Held("stone"));
            Assert.True(instance.StorageOutput.Cells[0].IsEmpty());
        }
    }
}
