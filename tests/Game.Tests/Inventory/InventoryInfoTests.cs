using Start;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;
using Survival.Signals;
using Survival.Windows.Panels;
using Things.Enums;
using Things.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests.Inventory
{
    public class InventoryInfoTests
    {
        [Fact]
        public void ThingsPutInThePlayerGoToTheirPlacesAndAToolWithNoPlaceStopsThoseBeforeIt()
        {
            EngineLoop.Reset();
            PlayerPrefs.DeleteAll();
            var host = new Host();
            host.Load("GameScene");
            AddItemsTests.EmptyBag(host.Context.Container);
            var scene = host.Context.Container;
            var things = scene.Resolve<PlayerManager>().GetPlayerJson().Items;
            var backpacks = scene.Resolve<PlayerBackpacksManager>();
            var panel = scene.Resolve<InventoryInfoManagerNEW>();
            var bag = new Item { Uid = "bag", Kind = ThingClass.Backpack };
            var axe = new Item { Uid = "axe", Kind = ThingClass.Tools, Placement = "belt" };
            things.AddRange(new[] { bag, axe });
            panel.Initialize();
            panel.Listen();

            scene.Resolve<PutInPlayer>().Fire("bag", 1);
            // Placed from the end: the axe by its place on the belt; the backpack finds no room in the
            // selected backpack (none here), so it follows on the belt, which now holds something.
            Assert.Same(axe, backpacks.GetBelt().Cells[0].Thing);
            Assert.Same(bag, backpacks.GetBelt().Cells[1].Thing);

            // A tool with no place stops the loop before the backpack.
            var second = new Item { Uid = "bag2", Kind = ThingClass.Backpack };
            things.Clear();
            things.AddRange(new[] { second, new Item { Uid = "stick", Kind = ThingClass.Tools } });
            Assert.False(panel.DistributionItemsInRightPlaces());
            Assert.DoesNotContain(backpacks.GetBelt().Cells, c => c.Thing == second);
        }
    }
}
