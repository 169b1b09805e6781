using System.Linq;
using DropContainers;
using Start;
using Survival.Drag.PlayerBackpacks;
using Things.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests.Inventory
{
    public class DropFromPlayerTests
    {
        // The player's health reaches 0 and the player dies: the things in the bag go into a drop container
        // where the player fell, and taking all from it hands them on to the player.
        [Fact]
        public void ThePlayersThingsLieInADropContainerAndAreTakenBack()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            AddItemsTests.EmptyBag(host.Context.Container);
            var scene = host.Context.Container;
            const string wood = "{\"_list\":[{\"_uid\":\"wood\",\"StackSize\":10}]}";
            JsonUtility.FromJsonOverwrite(wood, InventoryTests.Database());
            JsonUtility.FromJsonOverwrite(wood, scene.Resolve<Items>());
            var bag = scene.Resolve<PlayerBackpacksManager>().PlayerContainer;
            bag.Put("wood", 3);
            scene.Resolve<Survival.Models.PlayerStatus>().Health.SetValue(0);
            host.Run(1);

            Assert.Equal(0, bag.Count("wood"));
            var drops = scene.Resolve<DropContainerManager>();
            drops.CurrentContainer = drops.Containers.Values.Single();
            Assert.Equal(3, drops.CurrentContainer.ItemsToDrop.Cells.Sum(cell => cell.Quantity));
            Assert.Equal(3, drops.TakeAll().Quantity.Sum());
        }
    }
}
