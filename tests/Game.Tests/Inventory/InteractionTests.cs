using System.Linq;
using System.Reflection;
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using InteractionObjects;
using InteractionObjects.Model;
using Survival.Drag.PlayerBackpacks;
using Survival.Views.UIPanels;
using Survival.Windows;
using Things.Models;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Inventory
{
    public class InteractionTests
    {
        // The world with a trader's point of that rule and things; the player comes to it.
        private static DiContainer PlayerAtPoint(int rule, string things)
        {
            var container = AddItemsTests.World();
            JsonUtility.FromJsonOverwrite(JsonUtility.ToJson(InventoryTests.Database()), container.Resolve<Items>());
            JsonUtility.FromJsonOverwrite("{\"_objects\":[{\"Uid\":\"trader\",\"Events\":[{\"Rule\":" + rule + ",\"Have\":\"" + things + "\"}]}]}",
                container.Resolve<InteractionObjectsModel>());
            var point = new GameObject("Trader").AddComponent<InteractionObjectComponent>();
            point.Uid = "trader";
            container.Inject(point);
            EngineLoop.Frame();

            var player = new GameObject("Player") { tag = "Player" }.AddComponent<BoxCollider>();
            typeof(InteractionObjectComponent).GetMethod("OnTriggerEnter", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(point, new object[] { player });
            return container;
        }

        // A trader's point gives two wood: the backpack window opens on its giving panel, taking all
        // puts the wood in the backpack, and the window's back closes it (saving the containers).
        [Fact]
        public void APointThatGivesOpensTheGivingPanelWhoseTakeAllPutsItsItemsInTheBackpackAndItsBackClosesIt()
        {
            var container = PlayerAtPoint(2, "wood;2");
            Assert.True(container.Resolve<WindowsController>().HasOpen<BackpackManager>());

            container.Resolve<UIDropContainerPanel>().OnGiveAll.Invoke();
            var backpack = container.Resolve<PlayerBackpacksManager>().GetLargeBackpack().Cells;
            Assert.Equal(2, backpack.Where(c => c.Thing?.Uid.Value == "wood").Sum(c => c.Quantity));

            // Only a back naming the backpack window closes it.
            var back = container.Resolve<OnBackWindow>();
            back.Fire("Map");
            Assert.True(container.Resolve<WindowsController>().HasOpen<BackpackManager>());
            back.Fire(nameof(BackpackManager));
            Assert.False(container.Resolve<WindowsController>().HasOpen<BackpackManager>());
        }
    }
}
