using Game.Tests.Hud;
using Survival.Drag.PlayerBackpacks;
using Survival.Drawers;
using Survival.Views.UIView;
using UnityEngine;
using Xunit;

namespace Game.Tests.Player
{
    public class FishingTests
    {
        // A rod on the belt takes the HUD's right-hand button: pressed, it casts the line; pressed again once the
        // float has landed in the grass, it takes the fish of the fishing drop into the player's things.
        [Fact]
        public void TheHudsButtonCastsTheRodAndAPressAfterTheBiteTakesTheFish()
        {
            var scene = HudControlsTests.SceneWithActionButtons();
            var things = scene.Resolve<PlayerBackpacksManager>();
            things.GetBelt().Put("rod");
            // The water under the rod's line: grass over the sea floor two metres down, and a bucket for the fish.
            var drawer = scene.Resolve<FishingDrawer>();
            drawer.transform.SetParent(new GameObject("Grass").AddComponent<Grass>().transform);
            drawer.transform.position = new Vector3(0f, 2f, 0f);
            var ground = new GameObject("Ground") { layer = LayerMask.NameToLayer("Terrain") };
            ground.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
            new GameObject("Bucket").AddComponent<Bucket>();
            var button = scene.Resolve<UIHudControlsPanel>().ButtonsArray[1];

            Taps.Tap(button);
            Assert.True(drawer.IsFishing);
            for (var i = 0; i < 2f / Time.Step; i++)
                EngineLoop.Frame();
            Taps.Tap(button);

            Assert.Equal(1, things.GetLargeBackpack().Count("fish"));
            Assert.False(drawer.IsFishing);
        }
    }
}
