/*
 * Checks the enemy target registry with a bait placed at (10, 0, 10). The bait is injected,
 * registers after one frame, and is found only by area queries near it. It outranks the player for
 * priority and drops out after taking damage.
 */
using Start;
using Survival.Ai.Targets;
using Survival.Ai.Targets.TargetRealisations;
using UnityEngine;
using Xunit;

namespace Game.Tests.Enemies
{
    public class EnemyTargetsTests
    {
        [Fact]
        public void ATargetThatStartsInTheWorldIsFoundInItsAreaUntilItIsDestroyed()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            var targets = container.Resolve<IEnemyTargetsManager>();
            var bait = new GameObject("Bait");
            bait.transform.position = new Vector3(10f, 0f, 10f);
            var target = bait.AddComponent<BaitEnemyTarget>();
            // Injection gives the bait its dependencies, and the frame after it lets it register.
            container.Inject(target);

            EngineLoop.Frame();

            // The query point is 1 from the bait, inside the radius of 2; the second query point
            // is about 28 away.
            Assert.Same(target, targets.GetTargetInArea(new Vector3(11f, 0f, 10f), 2f));
            Assert.Null(targets.GetTargetInArea(new Vector3(-10f, 0f, -10f), 2f));
            // A bait comes before the player, who registered first.
            Assert.Same(target, targets.GetMorePriority());

            // One point of damage is enough; by the next frame the bait is gone from area queries.
            target.DoDamage(1, "Shark");
            EngineLoop.Frame();

            Assert.Null(targets.GetTargetInArea(new Vector3(11f, 0f, 10f), 2f));
        }
    }
}
