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
        // A rod on the belt takes the HUD's right-hand button: tapped, it casts the line into the start's sea; tapped again
        // once the float has landed in the sea's grass, it takes the fish of the fishing drop into the player's things.
        [Fact]
        public void TheHudsButtonCastsTheRodIntoTheSeaAndATapAfterTheBiteTakesTheFish()
        {
            var scene = HudControlsTests.SceneWithActionButtons();
            var things = scene.Resolve<PlayerBackpacksManager>();
            things.GetBelt().Put("rod");
            var drawer = scene.Resolve<FishingDrawer>();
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
