using Acme.Windows;
using Survival.Components;
using Survival.Drag.PlayerBackpacks;
using Survival.Views.UIView;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Zenject;

namespace Game.Tests.Player
{
    public class PickupTests
    {
        /// <summary>
        /// The world's first place (laid once the player takes off) holds a stone pile on his way (the village's, 8 metres
        /// before its middle): the move stick pushed up walks him to it until it lies in the reach of the HUD's action button.
        /// </summary>
        internal static PickableComponent WalkToTheStonePile(DiContainer scene)
        {
            Map.WorldStartTests.TakeOff(scene);
            var pile = Object.FindObjectOfType<PickableComponent>();
            Assert.Equal("stone", pile.ResourceLink);

            var stick = scene.Resolve<UIHudControlsPanel>().MoveTouchpad.gameObject;
            ExecuteEvents.Execute(stick, new PointerEventData(EventSystem.current) { position = new Vector2(100f, 100f) }, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.Execute(stick, new PointerEventData(EventSystem.current) { position = new Vector2(100f, 200f) }, ExecuteEvents.dragHandler);
            for (var i = 0; i < 20; i++)
                EngineLoop.Frame();
            ExecuteEvents.Execute(stick, new PointerEventData(EventSystem.current), ExecuteEvents.pointerUpHandler);
            EngineLoop.Frame();
            return pile;
        }

        // The stone pile the world holds, walked to, is picked up by the HUD's action button (the body's Pickup): its
        // stones go to the player's things and it leaves the scene.
        [Fact]
        public void TheActionButtonPicksUpTheStonePileTheWorldHoldsIntoThePlayersThings()
        {
            var scene = Hud.HudControlsTests.SceneWithActionButtons();
            var things = scene.Resolve<PlayerBackpacksManager>().PlayerContainer;

            var pile = WalkToTheStonePile(scene);
            Taps.Tap(scene.Resolve<UIHudControlsPanel>().ButtonsArray[0]);
            EngineLoop.Frame();

            Assert.Equal(3, things.Count("stone"));
            Assert.True(pile == null);
        }

        // With every cell full the player is told he can't pick the pile up, and it stays.
        [Fact]
        public void WithTheThingsFullThePileStaysAndThePlayerIsTold()
        {
            var scene = Hud.HudControlsTests.SceneWithActionButtons();
            var things = scene.Resolve<PlayerBackpacksManager>().PlayerContainer;
            while (things.IsEnoughSpace("stone", 1))
                things.Put("stone", 1);
            var full = things.Count("stone");

            var pile = WalkToTheStonePile(scene);
            Taps.Tap(scene.Resolve<UIHudControlsPanel>().ButtonsArray[0]);
            EngineLoop.Frame();

            Assert.Equal(full, things.Count("stone"));
            Assert.True(pile != null);
            Assert.NotNull(Dialog.Instance.Title);
            Dialog.Instance.Answer(true);
        }
    }
}
