using System.Linq;
using EnvironmentMobile;
using Start;
using UnityEngine;
using Xunit;

namespace Game.Tests.World
{
    public class EnvironmentMobileTests
    {
        [Fact]
        public void TheMovingEnvironmentIsMadeOnTheGroundAroundThePlayerAsTimeGoesBy()
        {
            EngineLoop.Reset();
            new Host().Load("GameScene");
            var ground = new GameObject("Ground") { layer = 7 };
            ground.transform.position = new Vector3(0f, -0.5f, 0f);
            ground.AddComponent<BoxCollider>().size = new Vector3(100f, 1f, 100f);
            var player = Object.FindObjectOfType<Survival.Views.Movement>().transform.position;

            // The data's first batch comes within 10 seconds: three tries on the ground within 30 of the player.
            for (var i = 0; i < 11 / Time.Step; i++)
                EngineLoop.Frame();

            var made = Object.FindObjectsOfType<EnvironmentMobileChanger>();
            Assert.NotEmpty(made);
            Assert.All(made, x =>
            {
                Assert.Equal("driftwood", x.name);
                Assert.Equal(0f, x.transform.position.y, 3);
                Assert.InRange(Vector3.Distance(player, x.transform.position), 0f, 30f);
                Assert.Equal(0, x.GetComponent<DestructionObject>().State);
            });
        }
    }
}
