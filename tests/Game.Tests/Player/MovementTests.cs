using Start;
using Survival.Controllers;
using Survival.Views;
using UnityEngine;
using Xunit;

namespace Game.Tests.Player
{
    public class MovementTests
    {
        [Fact]
        public void ThePushedMoveStickWalksThePlayerForwardAndLettingGoStopsIt()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load(Host.FirstScene);
            host.Run(1);
            host.Load("GameScene");
            var container = host.Context.Container;
            Assert.NotNull(container.Resolve<PlayerManager>().GetPlayerJson());
            var player = container.Resolve<Movement>().transform;
            // The ground under it (a player in the air sways its view).
            var ground = new GameObject("Ground").AddComponent<BoxCollider>();
            ground.size = new Vector3(1000, 1, 1000);
            ground.transform.position = new Vector3(0, 0.22f, 0);
            var start = player.position;

            Input.SetAxis("Vertical", 1f);
            try { host.Run(30); }
            finally { Input.SetAxis("Vertical", 0f); }
            var moved = player.position;
            Assert.True(moved.z - start.z > 0.1f, "moved " + (moved - start));
            Assert.Equal(start.x, moved.x, 3);

            host.Run(2);
            var stopped = player.position;
            host.Run(10);
            Assert.Equal(stopped, player.position);
            Assert.NotNull(container.Resolve<MovementController>());
        }

        // The body left leaning as the view sways in the air ((65°, 270°), facing along -x and down) walks level along
        // its facing, its capsule upright and standing on the ground, not down through it.
        [Fact]
        public void ALeaningBodyWalksLevelOverTheGround()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var player = host.Context.Container.Resolve<Movement>().transform;
            var ground = new GameObject("Ground").AddComponent<BoxCollider>();
            ground.size = new Vector3(1000, 1, 1000);
            ground.transform.position = new Vector3(0, 0.22f, 0);
            player.eulerAngles = new Vector3(65f, 270f, 0f);

            Input.SetAxis("Vertical", 1f);
            try { for (var i = 0; i < 30; i++) EngineLoop.Frame(); }
            finally { Input.SetAxis("Vertical", 0f); }

            Assert.True(player.position.x < -1f, "moved to " + player.position);
            Assert.Equal(0f, player.position.y, 3);
            Assert.True(player.GetComponent<CharacterController>().isGrounded);
        }
    }
}
