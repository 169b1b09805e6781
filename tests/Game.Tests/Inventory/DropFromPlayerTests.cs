using System.Collections.Generic;
using System.Linq;
using Acme.Cloud.DataService.Interfaces;
using DefaultNamespace.Survival.GameOver.DropFromPlayer;
using DropContainers;
using Start;
using Survival.Controllers;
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

        // A drop kept from a game over a day ago has no scene object yet; its check (every 5 s) lets it go with the
        // drop container of its id, here the first one, which a thing that didn't fit lies in.
        [Fact]
        public void ADropKeptFromADayAgoGoesWithItsContainer()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            host.Context.Container.Resolve<IDataService>().Set("drops.from.player", new List<DropFromPlayerValue> { new DropFromPlayerValue("old", 1, new List<ItemForAdd>(), Vector3.zero, Quaternion.identity, 0) });
            host.Load("GameScene");
            var scene = host.Context.Container;
            scene.Resolve<DropFromPlayerManager>().Drop(Vector3.zero, 0, scene.Resolve<Items>().Get("wood"));

            // Frames run without the scene's own loading of the next scene.
            for (var i = 0; i < 160; i++)
                EngineLoop.Frame();
            Assert.Empty(scene.Resolve<IDataService>().Get("drops.from.player", new List<DropFromPlayerValue>()));
            Assert.Empty(scene.Resolve<DropContainerManager>().Containers);
        }
    }
}
