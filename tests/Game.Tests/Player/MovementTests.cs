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
    }
}
