using System.Linq;
using Acme.Gui.Controllers;
using Game.Tests.Hud;
using Markers;
using Survival.Drag.PlayerBackpacks;
using Survival.Views;
using Survival.Views.UIPanels;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using Survival.Windows;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Zenject;

namespace Game.Tests.Inventory
{
    public class InteractionTests
    {
        // The world from the start, the bag holding the wood given; the player takes off, the world lays its villages.
        private static DiContainer WorldAfterTakeOff(int wood = 0)
        {
            var scene = HudControlsTests.SceneWithActionButtons();
            if (wood > 0)
                scene.Resolve<PlayerBackpacksManager>().PlayerContainer.Put("wood", wood);
            Map.WorldStartTests.TakeOff(scene);
            return scene;
        }

        // The move stick pushed up walks the player up the path, past the first village's stone pile, until he comes
        // into its hut (13 metres on): the backpack window opens.
        private static void WalkToTheHut(DiContainer scene)
        {
            Walk(scene, 100f, 200);
            Assert.True(scene.Resolve<WindowsController>().HasOpen<BackpackManager>());
        }

        // The move stick pushed up (or down, back) for that many frames at most, until the backpack window opens.
        private static void Walk(DiContainer scene, float push, int frames)
        {
            var windows = scene.Resolve<WindowsController>();
            var stick = scene.Resolve<UIHudControlsPanel>().MoveTouchpad.gameObject;
            ExecuteEvents.Execute(stick, new PointerEventData(EventSystem.current) { position = new Vector2(100f, 100f) }, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.Execute(stick, new PointerEventData(EventSystem.current) { position = new Vector2(100f, 100f + push) }, ExecuteEvents.dragHandler);
            for (var i = 0; i < frames && !windows.HasOpen<BackpackManager>(); i++)
                EngineLoop.Frame();
            ExecuteEvents.Execute(stick, new PointerEventData(EventSystem.current), ExecuteEvents.pointerUpHandler);
        }

        // The HUD's marker panel drawn (a panel is drawn at 1.5 times its size), or null.
        private static UIMarkerPanel Marker(DiContainer scene) =>
            scene.Resolve<UIHudMarkerView>().GetComponentsInChildren<UIMarkerPanel>(true).SingleOrDefault(p => p.transform.localScale.x > 1);

        // The first village's hut (2 metres before its middle, on the sand) gives two wood and a stone. After the take-off
        // the marker its data names shows on the HUD over it; walked into, the backpack window opens on its giving panel,
        // whose take button puts them in the backpack once (tapped again, it gives nothing more); the window's close
        // button closes it.
        [Fact]
        public void AHutWalkedIntoOpensTheGivingPanelWhoseTakeButtonGivesItsItemsOnceAndTheWindowsCloseClosesIt()
        {
            var container = WorldAfterTakeOff();
            for (var i = 0; i < 62; i++)
                EngineLoop.Frame();
            Assert.Equal(Camera.main.WorldToScreenPoint(new Vector3(0, 2, 13)), Marker(container).transform.position);

            WalkToTheHut(container);
            Assert.InRange(container.Resolve<Movement>().transform.position.z, 10.5f, 11.5f);
            var take = container.Resolve<UIDropContainerPanel>().TakeAll;
            Taps.Tap(take);
            Taps.Tap(take);
            var backpack = container.Resolve<PlayerBackpacksManager>().PlayerContainer;
            Assert.Equal((2, 1), (backpack.Count("wood"), backpack.Count("stone")));

            var windows = container.Resolve<WindowsController>();
            Taps.Tap(HpAlertTests.Field<UISimpleButton>(container.Resolve<UIBackpackView>(), "_close"));
            Assert.False(windows.HasOpen<BackpackManager>());
        }

        // After the craft window was opened and closed (a back fired), the hut entered three times (its window closed and
        // the player walked out between): its take tapped once gives once and goes back from the backpack window alone;
        // the HUD's backpack button opens it again, its close closes it, and the crafting button opens the craft window.
        [Fact]
        public void AHutEnteredThreeTimesGivesOnceAndLeavesTheWindowsCloseAndTheHudWorking()
        {
            var container = WorldAfterTakeOff();
            var windows = container.Resolve<WindowsController>();
            var close = HpAlertTests.Field<UISimpleButton>(container.Resolve<UIBackpackView>(), "_close");
            var hud = container.Resolve<UIHudControlsPanel>();
            var crafting = HpAlertTests.Field<UISimpleButton>(hud, "_craftingButton");
            Taps.Tap(crafting);
            Taps.Tap(HpAlertTests.Field<UISimpleButton>(container.Resolve<UICraftingView>(), "_close"));
            WalkToTheHut(container);
            for (var i = 0; i < 2; i++)
            {
                Taps.Tap(close);
                Walk(container, -100f, 20);
                WalkToTheHut(container);
            }
            Taps.Tap(container.Resolve<UIDropContainerPanel>().TakeAll);
            var backpack = container.Resolve<PlayerBackpacksManager>().PlayerContainer;
            Assert.Equal((2, 1), (backpack.Count("wood"), backpack.Count("stone")));
            Assert.False(windows.HasOpen<BackpackManager>());

            Taps.Tap(HpAlertTests.Field<UISimpleButton>(hud, "_backpackButton"));
            Taps.Tap(close);
            Assert.False(windows.HasOpen<BackpackManager>());
            Taps.Tap(crafting);
            Assert.IsType<CraftingStudiedManager>(windows.Current);
        }

        // Into a bag with room for one wood the take gives that wood and asks to take less; answered no, the panel
        // keeps the rest, a wood and the stone, which its take gives once room is made, closing the window.
        [Fact]
        public void ATakeIntoAFullBagGivesWhatFitsAndThePointKeepsTheRest()
        {
            // The bag's 22 cells full of wood but one.
            var container = WorldAfterTakeOff(22 * 20 - 1);
            WalkToTheHut(container);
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
