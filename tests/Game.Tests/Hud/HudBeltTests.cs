using Game.Tests.Inventory;
using Start;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;
using Survival.Views;
using Survival.Views.Panels;
using Things.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests.Hud
{
    public class HudBeltTests
    {
        // An item put in the belt shows in its HUD cell and a click selects it, a click on another cell moving the
        // light to it; a thing that acts as it is picked up (a home) is not held: its click leaves the cell unlit
        // and the selection empty.
        [Fact]
        public void ABeltItemShowsInItsHudCellAndAClickSelectsItButNotAForbiddenOne()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            Inventory.AddItemsTests.EmptyBag(host.Context.Container);
            var scene = host.Context.Container;
            var items = InventoryTests.Database();
            JsonUtility.FromJsonOverwrite("{\"_list\":[{\"_uid\":\"wood\",\"StackSize\":20},{\"_uid\":\"stone\",\"StackSize\":20},{\"_uid\":\"home\",\"Special\":1}]}", items);
            JsonUtility.FromJsonOverwrite(JsonUtility.ToJson(items), scene.Resolve<Items>());
            var view = scene.Resolve<UIHudBeltPanel>();
            var belt = scene.Resolve<PlayerBackpacksManager>().GetBelt();
            var selection = scene.Resolve<SelectionManager>();
            Assert.Same(scene.Resolve<HudPanelView>().transform, view.transform.parent);

            Assert.True(belt.Put("wood"));
            var cell = view.GetCell(belt.GetFirstIndex("wood"));
            Assert.Equal("wood", cell.Item.Name);
            cell.Button.onClick.Invoke();
            Assert.Equal("default", cell.Style);
            Assert.Equal("wood", selection.selected.item.Name);
            Assert.True(belt.Put("stone"));
            var stone = view.GetCell(belt.GetFirstIndex("stone"));
            stone.Button.onClick.Invoke();
            Assert.Equal("default", stone.Style);
            Assert.Null(cell.Style);
            Assert.Equal("stone", selection.selected.item.Name);

            Assert.True(belt.Put("home"));
            var home = view.GetCell(belt.GetFirstIndex("home"));
            home.Button.onClick.Invoke();
            Assert.Null(home.Style);
            Assert.Null(selection.selected.item);
        }
    }
}
