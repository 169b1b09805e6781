using System.Linq;
using DefaultNamespace.Noise;
using Start;
using Survival.Ai.Monster;
using UnityEngine;
using Xunit;

namespace Game.Tests.Enemies
{
    public class MonsterTests
    {
        [Fact]
        public void AtPeakAnxietyAGeyserRisesOnTheSandByThePlayer()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            // The top target is the first the world holds: the player, moved out to (10, 0, 10).
            container.Resolve<Survival.Views.Movement>().transform.position = new Vector3(10f, 0f, 10f);
            EngineLoop.Frame();
            // The scene's summoner is ticked here: the game scene's other tickables need the player,
            // which the survival installers (still out) bind.
            var summoner = container.Resolve<MonsterSummoner>();

            // With no sand anywhere there is no place for the monster.
            container.Resolve<AnxietyMax>().Fire(true);
            summoner.Tick();
            Assert.Empty(Geysers());

            var sand = new GameObject("Sand").AddComponent<TerrainCollider>();
            sand.transform.localScale = new Vector3(100f, 1f, 100f);
            container.Resolve<AnxietyMax>().Fire(true);
            summoner.Tick();
            summoner.Tick();

            // One geyser for the one peak, on the sand within its radius of the player.
            var geyser = Geysers().Single();
            Assert.Equal(0.5f, geyser.transform.position.y, 3);
            Assert.True(Vector3.Distance(geyser.transform.position, new Vector3(10f, 0.5f, 10f)) <= 1.5f);
        }

        private static GameObject[] Geysers() =>
            Object.FindObjectsOfType<GameObject>().Where(g => g.GetComponent<Geyser>() != null).ToArray();
    }
}
