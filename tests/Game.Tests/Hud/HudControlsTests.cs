using System;
using Acme.Gui.Controllers;
using Game.Tests.Player;
using Start;
using Survival.Ai.Components.Behaviour;
using Survival.Drag.PlayerBackpacks;
using Survival.Models;
using Survival.Views;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using Survival.Windows;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Zenject;

namespace Game.Tests.Hud
{
    public class HudControlsTests
    {
        /// <summary>The world scene reached from the start; its HUD's prefab holds the controls (four action buttons, the sticks).</summary>
        internal static DiContainer SceneWithActionButtons()
        {
            EngineLoop.Reset();
            PlayerPrefs.DeleteAll();
            var host = new Host();
            host.Load(Host.FirstScene);
            host.Run(1);
            host.Load("GameScene");
            Inventory.AddItemsTests.EmptyBag(host.Context.Container);
            return host.Context.Container;
        }

        // The belt's spear and fish lay their activities on the HUD's slots (food the left hand's, a weapon the right
        // hand's) and its four buttons show. Tapped, the fish's button eats one of its cell's fish, the spear's swings at
        // the spider in front, and a slot with no activity does nothing.
        [Fact]
        public void AHudButtonTappedRunsItsSlotsActivityOnItsCell()
        {
            var scene = SceneWithActionButtons();
            var belt = scene.Resolve<PlayerBackpacksManager>().GetBelt();
            var hunger = scene.Resolve<PlayerStatus>().Hunger;
            hunger.SetValue(0);
            var view = scene.Resolve<UIHudControlsPanel>();
            belt.Put("spear");
            belt.Put("fish", 3);
            Assert.All(view.ButtonsArray, button => Assert.True(button.gameObject.activeInHierarchy));

            Taps.Tap(view.ButtonsArray[0]);
            Assert.Equal(20, hunger.Value);
            Assert.Equal(2, belt.Count("fish"));

            var spider = Enemies.SpiderTests.Spider(scene).GetComponentInChildren<Mortal>();
            var health = spider.Health;
            Taps.Tap(view.ButtonsArray[1]);
            Assert.True(spider.Health < health, "spider's health " + spider.Health);

            health = spider.Health;
            Taps.Tap(view.ButtonsArray[2]);
            Assert.Equal(health, spider.Health);
            Assert.Equal(20, hunger.Value);
            Assert.Equal(2, belt.Count("fish"));
            Assert.Equal(1, belt.Count("spear"));
        }

        // The backpack button opens the backpack window on the player's inventory panel; the crafting and settings
        // buttons open the craft and pause windows.
        [Theory]
        [InlineData("_backpackButton", typeof(BackpackManager))]
        [InlineData("_craftingButton", typeof(CraftingStudiedManager))]
        [InlineData("_settingsButton", typeof(PauseManager))]
        public void TheHudsButtonsOpenTheirWindows(string button, Type window)
        {
            var scene = SceneWithActionButtons();
            var view = scene.Resolve<UIHudControlsPanel>();

            Taps.Tap(HpAlertTests.Field<UISimpleButton>(view, button));

            Assert.IsType(window, scene.Resolve<WindowsController>().Current);
            if (window == typeof(BackpackManager))
                Assert.True(scene.Resolve<UIInventoryPanelWithPlayerBackpacks>().gameObject.activeInHierarchy);
        }

        // The HUD's buttons outlive the windows they open: the backpack closed by its own button opens again from the
        // HUD, and photo mode left by its home button gives the photo button back.
        [Fact]
        public void TheHudsButtonsComeBackAsTheirWindowsClose()
        {
            var scene = SceneWithActionButtons();
            var view = scene.Resolve<UIHudControlsPanel>();
            var windows = scene.Resolve<WindowsController>();
            var backpack = HpAlertTests.Field<UISimpleButton>(view, "_backpackButton");

            Taps.Tap(backpack);
            Taps.Tap(HpAlertTests.Field<UISimpleButton>(scene.Resolve<UIBackpackView>(), "_close"));
            Assert.False(windows.HasOpen<BackpackManager>());
            Taps.Tap(backpack);
            Assert.IsType<BackpackManager>(windows.Current);
            Taps.Tap(HpAlertTests.Field<UISimpleButton>(scene.Resolve<UIBackpackView>(), "_close"));

            var photo = HpAlertTests.Field<UISimpleButton>(view, "_photoButton");
            Taps.Tap(photo);
            Assert.IsType<Survival.PhotoMode.PhotoModeManager>(windows.Current);
            Assert.False(photo.gameObject.activeSelf);
            Taps.Tap(HpAlertTests.Field<UISimpleButton>(scene.Resolve<Survival.PhotoMode.UIPhotoModeView>(), "_home"));
            Assert.False(windows.HasOpen<Survival.PhotoMode.PhotoModeManager>());
            Assert.True(photo.gameObject.activeInHierarchy);
        }

        // The player stands on the start's sand; the move stick dragged up walks him forward (+z, the way he faces as the
        // world starts), over the sand, the main camera at his head; let go, he stops.
        [Fact]
        public void DraggingTheMoveStickWalksThePlayerAndLettingGoStopsHim()
        {
            var scene = SceneWithActionButtons();
            var stick = HpAlertTests.Field<GameObject>(scene.Resolve<UIHudControlsPanel>(), "_joystickMove");
            var player = scene.Resolve<Movement>().transform;
            Frames(10);
            var start = player.position;
            Assert.True(player.GetComponent<CharacterController>().isGrounded);

            ExecuteEvents.Execute(stick, new PointerEventData(EventSystem.current) { position = new Vector2(100f, 100f) }, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.Execute(stick, new PointerEventData(EventSystem.current) { position = new Vector2(100f, 200f) }, ExecuteEvents.dragHandler);
            Frames(30);
            Assert.True(player.position.z - start.z > 1f, "moved " + (player.position - start));
            Assert.Equal(start.x, player.position.x, 3);
            Assert.Equal(start.y, player.position.y, 3);
            Assert.True(player.GetComponent<CharacterController>().isGrounded);
            Assert.Equal(player.position + Vector3.up * 2f, Camera.main.transform.position);

            ExecuteEvents.Execute(stick, new PointerEventData(EventSystem.current), ExecuteEvents.pointerUpHandler);
            Frames(2);
            var stopped = player.position;
            Frames(10);
            Assert.Equal(stopped, player.position);
        }

        // Dying as he walks, the player stops where he falls, and the look stick turns him no more.
        [Fact]
        public void DyingWhileWalkingStopsThePlayer()
        {
            var scene = SceneWithActionButtons();
            var stick = HpAlertTests.Field<GameObject>(scene.Resolve<UIHudControlsPanel>(), "_joystickMove");
            var player = scene.Resolve<Movement>().transform;
            ExecuteEvents.Execute(stick, new PointerEventData(EventSystem.current) { position = new Vector2(100f, 100f) }, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.Execute(stick, new PointerEventData(EventSystem.current) { position = new Vector2(100f, 200f) }, ExecuteEvents.dragHandler);
            Frames(10);

            scene.Resolve<PlayerStatus>().Health.SetValue(0);
            Frames(2);
            var fallen = (player.position, player.rotation);
            Input.SetAxis("Look X", 1f);
            Frames(10);
            Input.SetAxis("Look X", 0f);
            Assert.Equal(fallen, (player.position, player.rotation));
        }

        private static void Frames(int count)
        {
            for (var i = 0; i < count; i++)
                EngineLoop.Frame();
        }
    }
}
