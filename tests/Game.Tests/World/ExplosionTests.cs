/*
 * Builds an explosion in the game scene, placed under an injected interaction point and holding
 * one rigid body below it. Boom must give the body an upward velocity, hide the explosion's own
 * object, and set the scene's InteractionEnable value to the point's uid.
 */
using InteractionObjects;
using Other;
using Start;
using UnityEngine;
using Xunit;

namespace Game.Tests.World
{
    public class ExplosionTests
    {
        [Fact]
        public void AnExplosionThrowsItsBodiesUpHidesItselfAndSwitchesOnItsInteractionPoint()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var point = new GameObject("point").AddComponent<InteractionObjectComponent>();
            point.Uid = "rocks";
            // The point is injected so it is wired to the scene's bindings; the final assert reads
            // its uid back from them.
            host.Context.Container.Inject(point);
            var rocks = new GameObject("rocks");
            rocks.transform.SetParent(point.transform);
            var stone = new GameObject("stone").AddComponent<Rigidbody>();
            stone.transform.SetParent(rocks.transform);
            var explosion = rocks.AddComponent<Explosion>();
            host.Context.Container.Inject(explosion);
            // One frame lets the newly injected components start before Boom is called.
            EngineLoop.Frame();

            explosion.Boom();

            // 100 up scaled by 0.15 as an impulse.
            Assert.Equal(15f, stone.velocity.y, 3);
            Assert.False(rocks.activeSelf);
            Assert.Equal("rocks", host.Context.Container.Resolve<InteractionObjectsInstaller.InteractionEnable>().Value);
        }
    }
}
