using System.Collections.Generic;
using System.Linq;
using Acme.Analytics;
using DamageSystem;
using Start;
using Statistics.Signals;
using Survival.Ai.Components.Behaviour;
using Survival.Ai.Enemy;
using Survival.Ai.Enemy.Models;
using Survival.Ai.Monster;
using UnityEngine;
using Xunit;

namespace Game.Tests.Enemies
{
    public class SpiderTests
    {
        [Fact]
        public void ASpiderTheFabricCreatesTakesHitsUntilItDiesAndItsKillIsCounted()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            Game.Tests.Inventory.InventoryTests.Database();
            JsonUtility.FromJsonOverwrite("{\"_enemies\":[{\"Uid\":\"spider\",\"Models\":[{\"Definition\":{\"ID\":{\"Value\":\"spider\"}," +
                "\"Name\":{\"Value\":\"spider\"},\"HealthParameter\":{\"LevelCharacteristics\":[{\"Parameters\":[]}]},\"DungeonAi\":{\"DropContainer\":" +
                "{\"PathContainerObject\":\"Drops/spider\",\"Containers\":[{\"Chance\":0,\"PartDatas\":[{\"Uid\":\"wood\",\"Count\":2}],\"Volume\":4}]}}}}]}]}",
                container.Resolve<EnemyModels>());
            // The spider's prefab holds its parts; its health of 10 is authored there.
            var prefab = Resources.Load<GameObject>("Enemies/spider");
            prefab.AddComponent<Animator>();
            prefab.AddComponent<CharacterController>();
            prefab.AddComponent<Mover>();
            prefab.AddComponent<WalkerRandom>();
            prefab.AddComponent<PlayerIdler>();
            prefab.AddComponent<MeleeAttacker>();
            prefab.AddComponent<Mortal>().SetHealth(10f);
            prefab.AddComponent<MonsterView>();
            var stats = new List<string>();
            container.Resolve<StatisticsAdd>().Listen((key, value) => stats.Add(key));

            var spider = container.Resolve<EnemyFabric>().Create(Constants.Enemies.SPIDER, new Vector3(3f, 0f, 1f), Vector3.zero);
            var damage = container.Resolve<DamageManager>();
            var monsters = container.Resolve<MonsterManager>();
            Assert.True(damage.DoDamage(spider.GetObject, 4f));
            Assert.Single(monsters.Enemies);
            Assert.Empty(stats);
            damage.DoDamage(spider.GetObject, 6f);
            damage.DoDamage(spider.GetObject, 6f);

            // Dead at the second hit (once): it no longer aims and its experience is given and its kill counted by weapon and name.
            Assert.Empty(monsters.Enemies);
            Assert.Equal(new[] { "experience", "monsters.killed.self", "monsters.killed.by.weapon", "monsters.killed.by.weapon.name.spider" }, stats);
            Assert.Single(container.Resolve<AnalyticsManager>().Events, e => e.Key == "monster_killed");
            // Its loot lies where it died, in a container of the table's volume.
            var loot = Object.FindObjectOfType<DropContainers.DropContainerComponent>();
            Assert.Equal(spider.GetObject.transform.position, loot.transform.position);
            Assert.Equal(2, loot.Container.ItemsToDrop.Container.Count("wood"));
            Assert.Equal(4, loot.Container.ItemsToDrop.Cells.Length);
        }
    }
}
