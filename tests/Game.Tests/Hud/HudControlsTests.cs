using System.Reflection;
using Game.Tests.Inventory;
using Start;
using Survival.Drag.PlayerBackpacks;
using Survival.Models;
using Survival.Signals;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using Survival.Windows.Panels;
using Things.Models;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Hud
{
    public class HudControlsTests
    {
        /// <summary>The world scene loaded with the HUD's four action buttons.</summary>
        internal static DiContainer SceneWithActionButtons()
        {
            EngineLoop.Reset();
            // The HUD's prefab holds its four action buttons (prefabs aren't here).
            var prefab = Resources.Load<UIHudControlsPanel>("Prefabs/UI/HudControls");
            var buttons = new UIControlButton[4];
            for (var i = 0; i < buttons.Length; i++)
                buttons[i] = Object.Instantiate(Resources.Load<UIControlButton>("Prefabs/UI/ActionButton"));
            typeof(UIHudControlsPanel).GetField("_actionButtons", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(prefab, buttons);
            typeof(UIHudControlsPanel).GetField("_activeButton", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(prefab, buttons[0]);
            var host = new Host();
            host.Load("GameScene");
            Inventory.AddItemsTests.EmptyBag(host.Context.Container);
            return host.Context.Container;
        }

        // Food on the belt takes the HUD's first slot (the left hand's): its button pressed eats it, and the
        // PressButton signal presses the active button the same way.
        [Fact]
        public void AHudButtonPressedRunsItsSlotsActivity()
        {
            var scene = SceneWithActionButtons();
            const string things = "{\"_list\":[{\"_uid\":\"fish\",\"StackSize\":10,\"Use\":\"Consumable\",\"OnConsume\":{\"Hunger\":20}}]}";
            JsonUtility.FromJsonOverwrite(things, InventoryTests.Database());
            JsonUtility.FromJsonOverwrite(things, scene.Resolve<Items>());
            var belt = scene.Resolve<PlayerBackpacksManager>().GetBelt();
            var hunger = scene.Resolve<PlayerStatus>().Hunger;
            hunger.SetValue(0);
            var view = scene.Resolve<UIHudControlsPanel>();

            belt.Put("fish", 2);
            view.ButtonsArray[0].Press();
            Assert.Equal(20, hunger.Value);
            Assert.Equal(1, belt.Count("fish"));

            view.ButtonsArray[1].Press();
            Assert.Equal(20, hunger.Value);

            scene.Resolve<PressButton>().Invoke(HudControlsManager.TypeButtons.Active);
            Assert.Equal(0, belt.Count("fish"));
        }
    }
}
