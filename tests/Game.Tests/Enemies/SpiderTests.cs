using System.Collections.Generic;
using Acme.Analytics;
using Game.Tests.Hud;
using Statistics.Signals;
using Survival.Ai;
using Survival.Ai.Components.Behaviour;
using Survival.Ai.Enemy.Models;
using Survival.Ai.Monster;
using Survival.Drag.PlayerBackpacks;
using Survival.Models;
using Survival.Player3d;
using Survival.Signals;
using Survival.Views.UIView;
using Things.Models;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Enemies
{
    public class SpiderTests
    {
        /// <summary>A spider spawned three metres in front of the player, on the ground.</summary>
        internal static GameObject Spider(DiContainer scene)
        {
            var ground = new GameObject("Ground").AddComponent<BoxCollider>();
            ground.size = new Vector3(100, 1, 100);
            ground.transform.position = new Vector3(0, -1.5f, 0);
            var place = new GameObject("EnemyPlace").transform;
            place.position = Camera.main.transform.position + Camera.main.transform.forward * 3;

            return scene.Resolve<EnemySpawingManagerForIsland>().Spawn(new EnemyIndex { Uid = Constants.Enemies.SPIDER }, place).GetObject;
        }

        // A spider spawned in front of the player finds him and bites; the HUD's spear button swings at it until it
        // dies, and its death runs the game's own path: experience, the kill counted by weapon and name, its loot.
        [Fact]
        public void ASpiderNearThePlayerBitesHimAndTheHudsSpearKillsItWithItsKillCountedAndItsLootLeft()
        {
            var scene = HudControlsTests.SceneWithActionButtons();
            var health = scene.Resolve<PlayerStatus>().Health;
            health.SetValue(100);
            var spider = Spider(scene);
            for (var i = 0; i < 60; i++)
                EngineLoop.Frame();
            Assert.True(health.Value < 100, "health " + health.Value);

            var stats = new List<string>();
            scene.Resolve<StatisticsAdd>().Listen((key, value) => stats.Add(key));
            scene.Resolve<PlayerBackpacksManager>().GetBelt().Put("spear");
            var button = scene.Resolve<UIHudControlsPanel>().ButtonsArray[1];
            Taps.Tap(button);
            Assert.Single(scene.Resolve<MonsterManager>().Enemies);
            Assert.Empty(stats);
            Taps.Tap(button);

            Assert.Empty(scene.Resolve<MonsterManager>().Enemies);
            Assert.Equal(new[] { "experience", "monsters.killed.self", "monsters.killed.by.weapon", "monsters.killed.by.weapon.name.spider" }, stats);
            Assert.Single(scene.Resolve<AnalyticsManager>().Events, e => e.Key == "monster_killed");
            var loot = Object.FindObjectOfType<DropContainers.DropContainerComponent>();
            Assert.Equal(spider.transform.position, loot.transform.position);
            Assert.Equal(2, loot.Container.ItemsToDrop.Container.Count("wood"));
        }

        // A spider's bite is a hit the player's armour takes: bare, the whole base hit (20); in a shirt (armour 10), the
        // armour band's half.
        [Fact]
        public void ASpidersBiteTakesLessHealthFromAPlayerInArmour()
        {
            var scene = HudControlsTests.SceneWithActionButtons();
            var bites = new List<int>();
            scene.Resolve<Damage>().Listen(hit => bites.Add(hit.Damage));
            Spider(scene);
            for (var i = 0; i < 120 && bites.Count == 0; i++)
                EngineLoop.Frame();

            scene.Resolve<PlayerBackpacksManager>().Equipment.Cells[(int)ClothType.Chest].Put(Items.Instance.Get("shirt"));
            var bare = bites.Count;
            for (var i = 0; i < 120 && bites.Count == bare; i++)
                EngineLoop.Frame();

            Assert.Equal(new[] { 20, 10 }, new[] { bites[0], bites[^1] });
            Assert.Equal(70, scene.Resolve<PlayerStatus>().Health.Value);
        }
    }
}
