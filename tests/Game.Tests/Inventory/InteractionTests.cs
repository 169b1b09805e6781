using System.Reflection;
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Game.Tests.Hud;
using InteractionObjects;
using Survival.Drag.PlayerBackpacks;
using Survival.Views.UIPanels;
using Survival.Windows;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Inventory
{
    public class InteractionTests
    {
        // The world with the shipped hut standing in it (as a scene holds its points); the player comes to it.
        private static DiContainer PlayerAtTheHut()
        {
            var container = HudControlsTests.SceneWithActionButtons();
            var point = new GameObject("Hut").AddComponent<InteractionObjectComponent>();
            point.Uid = "hut";
            container.Inject(point);
            EngineLoop.Frame();

            var player = new GameObject("Player") { tag = "Player" }.AddComponent<BoxCollider>();
            typeof(InteractionObjectComponent).GetMethod("OnTriggerEnter", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(point, new object[] { player });
            return container;
        }

        // The hut gives two wood and a stone: the backpack window opens on its giving panel, whose take button puts
        // them in the backpack once (pressed again, it gives nothing more), and the window's back closes it (saving the containers).
        [Fact]
        public void APointThatGivesOpensTheGivingPanelWhoseTakeButtonGivesItsItemsOnceAndItsBackClosesIt()
        {
            var container = PlayerAtTheHut();
            Assert.True(container.Resolve<WindowsController>().HasOpen<BackpackManager>());

            var take = container.Resolve<UIDropContainerPanel>().TakeAll;
            take.onClick.Invoke();
            take.onClick.Invoke();
            var backpack = container.Resolve<PlayerBackpacksManager>().PlayerContainer;
            Assert.Equal((2, 1), (backpack.Count("wood"), backpack.Count("stone")));

            // Only a back naming the backpack window closes it.
            var back = container.Resolve<OnBackWindow>();
            back.Fire("Map");
            Assert.True(container.Resolve<WindowsController>().HasOpen<BackpackManager>());
            back.Fire(nameof(BackpackManager));
            Assert.False(container.Resolve<WindowsController>().HasOpen<BackpackManager>());
        }
    }
}
