using System;
using Acme.Gui.Controllers;
using Game.Tests.Player;
using Start;
using Survival.Ai.EnemyShark;
using Survival.Drag.PlayerBackpacks;
using Survival.Models;
using Survival.Views;
using Survival.Views.UIView;
using Survival.Weapon.Models;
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

        // Food on the belt takes the HUD's first slot (the left hand's): its button pressed eats it. A spear takes the
        // right hand's: its button swings it at the shark in front of the player, who takes its damage.
        [Fact]
        public void AHudButtonPressedRunsItsSlotsActivityOnTheBeltsItem()
        {
            var scene = SceneWithActionButtons();
            // A spear that hits for exactly 10 (the shipped one hits for 10 to 15).
            JsonUtility.FromJsonOverwrite(ActivitiesTests.Weapons, scene.Resolve<WeaponModels>());
            var belt = scene.Resolve<PlayerBackpacksManager>().GetBelt();
            var hunger = scene.Resolve<PlayerStatus>().Hunger;
            hunger.SetValue(0);
            var view = scene.Resolve<UIHudControlsPanel>();

            belt.Put("fish", 2);
            view.ButtonsArray[0].Press();
            Assert.Equal(20, hunger.Value);
            Assert.Equal(1, belt.Count("fish"));

            belt.Put("spear");
            var shark = ActivitiesTests.Shark(scene, 3).GetComponent<SharkManager>();
            view.ButtonsArray[1].Press();
            Assert.Equal(90f, HpAlertTests.Field<float>(shark, "_health"));
            Assert.Equal(20, hunger.Value);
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

            HpAlertTests.Field<UISimpleButton>(view, button).OnClick();

            Assert.IsType(window, scene.Resolve<WindowsController>().Current);
            if (window == typeof(BackpackManager))
                Assert.True(scene.Resolve<UIInventoryPanelWithPlayerBackpacks>().gameObject.activeInHierarchy);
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

        private static void Frames(int count)
        {
            for (var i = 0; i < count; i++)
                EngineLoop.Frame();
        }
    }
}
