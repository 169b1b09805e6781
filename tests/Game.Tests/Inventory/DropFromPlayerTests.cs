using System.Linq;
using DropContainers;
using Start;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;
using Survival.Signals;
using Things.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests.Inventory
{
    public class DropFromPlayerTests
    {
        // The player dies: the things in the bag go into a drop container where the player fell, and taking
        // all from it gives them back.
        [Fact]
        public void ThePlayersThingsLieInADropContainerAndAreTakenBack()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var scene = host.Context.Container;
            const string wood = "{\"_list\":[{\"_uid\":\"wood\",\"StackSize\":10}]}";
            JsonUtility.FromJsonOverwrite(wood, InventoryTests.Database());
            JsonUtility.FromJsonOverwrite(wood, scene.Resolve<Items>());
            var bag = scene.Resolve<PlayerBackpacksManager>().PlayerContainer;
            bag.Put("wood", 3);
            scene.Resolve<DeathController>();

            scene.Resolve<Die>().Dispatch();

            Assert.Equal(0, bag.Count("wood"));
            var drops = scene.Resolve<DropContainerManager>();
            drops.CurrentContainer = drops.Containers.Values.Single();
            Assert.Equal(3, drops.CurrentContainer.ItemsToDrop.Cells.Sum(cell => cell.Quantity));
            drops.TakeAll();
            Assert.Equal(3, bag.Count("wood"));
        }
    }
}
