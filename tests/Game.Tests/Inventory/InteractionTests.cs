using System.Reflection;
using Acme.Gui.Controllers;
using Game.Tests.Hud;
using InteractionObjects;
using Survival.Drag.PlayerBackpacks;
using Survival.Views;
using Survival.Views.UIPanels;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using Survival.Windows;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Inventory
{
    public class InteractionTests
    {
        // The world with the shipped hut standing in it (as a scene holds its points); the player comes to it.
        private static DiContainer PlayerAtTheHut(int wood = 0)
        {
            var container = HudControlsTests.SceneWithActionButtons();
            if (wood > 0)
                container.Resolve<PlayerBackpacksManager>().PlayerContainer.Put("wood", wood);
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
        // them in the backpack once (tapped again, it gives nothing more), and the window's close button closes it.
        [Fact]
        public void APointThatGivesOpensTheGivingPanelWhoseTakeButtonGivesItsItemsOnceAndTheWindowsCloseClosesIt()
        {
            var container = PlayerAtTheHut();
            var windows = container.Resolve<WindowsController>();
            Assert.True(windows.HasOpen<BackpackManager>());

            var take = container.Resolve<UIDropContainerPanel>().TakeAll;
            Taps.Tap(take);
            Taps.Tap(take);
            var backpack = container.Resolve<PlayerBackpacksManager>().PlayerContainer;
            Assert.Equal((2, 1), (backpack.Count("wood"), backpack.Count("stone")));

            Taps.Tap(HpAlertTests.Field<UISimpleButton>(container.Resolve<UIBackpackView>(), "_close"));
            Assert.False(windows.HasOpen<BackpackManager>());
        }

        // Into a bag with room for one wood the take gives that wood and asks to take less; answered no, the panel
        // keeps the rest, a wood and the stone, which its take gives once room is made, closing the window.
        [Fact]
        public void ATakeIntoAFullBagGivesWhatFitsAndThePointKeepsTheRest()
        {
            // The bag's 22 cells full of wood but one.
            var container = PlayerAtTheHut(22 * 20 - 1);
            var windows = container.Resolve<WindowsController>();
            var bag = container.Resolve<PlayerBackpacksManager>().PlayerContainer;
            var take = container.Resolve<UIDropContainerPanel>().TakeAll;

            Taps.Tap(take);
            Assert.Equal((440, 0), (bag.Count("wood"), bag.Count("stone")));
            Assert.IsType<YesNoPopupManager>(windows.Current);

            Taps.Tap(container.Resolve<YesNoPopup>().BtnNo);
            bag.Remove("wood", 40);
            Taps.Tap(take);
            Assert.Equal((401, 1), (bag.Count("wood"), bag.Count("stone")));
            Assert.False(windows.HasOpen<BackpackManager>());
        }
    }
}
