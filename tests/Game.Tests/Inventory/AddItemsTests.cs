using System.Collections.Generic;
using System.Linq;
using DropContainers;
using DropContainers.Models;
using Start;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;
using Survival.Signals;
using Things.Models;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Inventory
{
    public class AddItemsTests
    {
        /// <summary>The world scene with a new player (a 15-cell backpack, a 3-cell belt and the equipment, emptied) loaded.</summary>
        internal static DiContainer World()
        {
            EngineLoop.Reset();
            PlayerPrefs.DeleteAll();
            var host = new Host();
            host.Load("GameScene");
            EmptyBag(host.Context.Container);
            InventoryTests.Database();
            return host.Context.Container;
        }

        /// <summary>Takes a new player's starting things out of the backpack and belt, for a test that counts from none.</summary>
        internal static void EmptyBag(DiContainer scene)
        {
            foreach (var cell in scene.Resolve<PlayerBackpacksManager>().GetLargeBackpack().Cells)
                cell.Clear();
        }

        [Fact]
        public void ItemsGivenToThePlayerStackInTheBackpackAndWhatDoesntFitStaysInTheGroup()
        {
            var container = World();
            var add = container.Resolve<AddItemGroup>();

            var wood = ThingsFactory.CreateItem("wood");
            var group = new ItemsForAdd { Items = { wood, ThingsFactory.CreateItem("stone") }, Quantity = { 25, 3 } };
            add.Invoke(group);

            var cells = container.Resolve<PlayerBackpacksManager>().GetLargeBackpack().Cells;
            Assert.True(group.IsFinish);
            Assert.Equal(new[] { 20, 5, 3 }, cells.Take(3).Select(c => c.Quantity));
            Assert.Equal("stone", cells[2].Thing.Uid.Value);

            // 22 cells of the backpack, belt and equipment: 19 more wood cells and the stones' cell fill them.
            group = new ItemsForAdd { Items = { wood, ThingsFactory.CreateItem("stone") }, Quantity = { 395, 10 } };
            add.Invoke(group);
            Assert.False(group.IsFinish);
            Assert.Equal("stone", group.Items.Single().Uid.Value);
            Assert.Equal(3, group.Quantity.Single());
            Assert.False(add.Dispatch(wood).IsFinish);
        }
    
        [Fact]
        public void TakingAllFromADropContainerMovesWhatFitsIntoTheBackpackAndLeavesTheRest()
        {
            var container = World();
            // Four cells of the backpack hold stones already.
            var backpack = container.Resolve<PlayerBackpacksManager>().GetLargeBackpack();
            backpack.Put("stone", 40);
            var drops = container.Resolve<DropContainerManager>();
            drops.CurrentContainer = new Container { Uid = "chest" };
            drops.CurrentContainer.FillStorage(new List<ItemForAdd> { new ItemForAdd("stone", 25), new ItemForAdd("wood", 340) });

            var rest = drops.TakeAll();

            Assert.Equal(65, backpack.Count("stone"));
            Assert.Equal(300, backpack.Count("wood"));
            Assert.False(rest.IsFinish);
            Assert.Equal(40, drops.CurrentContainer.ItemsToDrop.Container.Count("wood"));
            Assert.Equal(0, drops.CurrentContainer.ItemsToDrop.Container.Count("stone"));
        }
    }
}
