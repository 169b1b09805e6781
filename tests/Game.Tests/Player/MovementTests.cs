/*
 * Uses the HUD scene from HudControlsTests and sends pointer-down and drag events straight to the
 * move stick, then runs frames. After 60 frames the player must be between 10 and 15 on x at his
 * start height; after 30 more, past 15 and over a metre below it.
 */
using Survival.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests.Player
{
    public class MovementTests
    {
        // The move stick dragged right walks the player off the side of the start's sand (15 m from him): there he falls.
        [Fact]
        public void WalkedOffTheSandThePlayerFalls()
        {
            var scene = Hud.HudControlsTests.SceneWithActionButtons();
            // The stick is the panel's private "_joystickMove" object, read through
            // HpAlertTests.Field.
            var stick = Hud.HpAlertTests.Field<GameObject>(scene.Resolve<Survival.Views.UIView.UIHudControlsPanel>(), "_joystickMove");
            var player = scene.Resolve<Movement>().transform;
            var start = player.position;

            // A press at (100, 100) dragged to (200, 100) moves the stick 100 pixels to the right
            // only, so the walk runs along x.
            ExecuteEvents.Execute(stick, new PointerEventData(EventSystem.current) { position = new Vector2(100f, 100f) }, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.Execute(stick, new PointerEventData(EventSystem.current) { position = new Vector2(200f, 100f) }, ExecuteEvents.dragHandler);
            for (var i = 0; i < 60; i++)
                EngineLoop.Frame();
            Assert.True(player.position.x is > 10f and < 15f, "walked to " + player.position);
            // Still at the start's height to three decimal places: he is on the sand.
            Assert.Equal(start.y, player.position.y, 3);
            for (var i = 0; i < 30; i++)
                EngineLoop.Frame();

            Assert.True(player.position.x > 15f, "walked to " + player.position);
            // More than a metre below the start: he fell.
            Assert.True(player.position.y < start.y - 1f, "fell to " + player.position);
        }
    }
}
