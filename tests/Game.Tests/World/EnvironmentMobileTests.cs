using EnvironmentMobile;
using Survival.Views;
using UnityEngine;
using Xunit;

namespace Game.Tests.World
{
    public class EnvironmentMobileTests
    {
        // As time goes by, driftwood comes on the start's sand (its top at 0) around the player (the data's batches:
        // three tries within 30 m of him, one batch every 5 to 10 s; a try off the sand lays nothing, so time goes by
        // until the first lies there).
        [Fact]
        public void DriftwoodComesOnTheSandAroundThePlayerAsTimeGoesBy()
        {
            var scene = Hud.HudControlsTests.SceneWithActionButtons();
            var player = scene.Resolve<Movement>().transform.position;

            for (var i = 0; i < 300 / Time.Step && Object.FindObjectsOfType<EnvironmentMobileChanger>().Length == 0; i++)
                EngineLoop.Frame();

            var made = Object.FindObjectsOfType<EnvironmentMobileChanger>();
            Assert.NotEmpty(made);
            Assert.All(made, x =>
            {
                Assert.Equal("driftwood", x.name);
                Assert.Equal(0f, x.transform.position.y, 3);
                Assert.InRange(Vector3.Distance(new Vector3(player.x, 0f, player.z), x.transform.position), 0f, 30f);
                Assert.Equal(0, x.GetComponent<DestructionObject>().State);
            });
        }

        // A batch comes once its time is up, and the next only after a new wait (5 to 10 s): by 12 s at most two
        // batches of three tries have come, not one a frame.
        [Fact]
        public void EachBatchOfDriftwoodWaitsItsOwnTime()
        {
            Hud.HudControlsTests.SceneWithActionButtons();

            for (var i = 0; i < 12 / Time.Step; i++)
                EngineLoop.Frame();

            Assert.InRange(Object.FindObjectsOfType<EnvironmentMobileChanger>().Length, 0, 6);
        }
    }
}
