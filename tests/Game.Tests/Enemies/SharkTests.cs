using System.Collections.Generic;
using DefaultNamespace.Survival.Ai.Enemy;
using DefaultNamespace.Survival.Ai.EnemyShark;
using DropContainers;
using Interaction.Components;
using Statistics.Signals;
using Survival;
using Survival.Ai.Enemy;
using Survival.Ai.Enemy.Models;
using Survival.Signals;
using UnityEngine;
using Xunit;

namespace Game.Tests.Enemies
{
    public class SharkTests
    {
        [Fact]
        public void ARaftSharkTheFabricCreatesBitesThenDiesOnceLeavingItsLoot()
        {
            var container = Inventory.AddItemsTests.World();
            JsonUtility.FromJsonOverwrite("{\"_enemies\":[{\"Uid\":\"arctic_shark\",\"Models\":[{\"MaxHP\":20,\"MaxDamage\":5," +
                "\"Containers\":[{\"Uid\":\"wood\",\"Count\":3}]}]}]}", container.Resolve<EnemyModels>());
            new GameObject(Constants.DECORATIONS_ROOT).AddComponent<LocateRoot>();
            var done = new List<string>();
            container.Resolve<EnemyActionDone>().Listen(done.Add);
            var killed = new List<string>();
            container.Resolve<StatisticEvent>().Listen((key, value) => killed.Add(key));

            var shark = container.Resolve<EnemyFabric>().Create(Constants.Enemies.ARCTIC_SHRAK, new Vector3(5f, 0f, 5f), Vector3.zero);
            // It bites at once; the bite's clip sends its end (its event, a second in) and the action is done.
            Assert.IsType<ManagerEnemyShark>(shark);
            for (var i = 0; i < 1.5f / Time.Step; i++)
                EngineLoop.Frame();
            Assert.Equal(new[] { shark.GetTruncateUid }, done);

            shark.DoDamage(8f);
            Assert.Empty(killed);
            shark.DoDamage(12f);

            // Dead at 20: counted once, its loot on it.
            Assert.Equal(new[] { "Shark" }, killed);
            Assert.Equal(3, shark.GetObject.GetComponent<DropContainerComponent>().Container.ItemsToDrop.Container.Count("wood"));
            shark.DoDamage(5f);
            Assert.Single(killed);
        }

        // A while (7 s) after the world starts, the sea's first shark comes to the world's origin, where the player starts,
        // and bites: its bite's clip ends a second on, and the player's health falls by the hit (a base 20, no armour worn).
        [Fact]
        public void TheFirstSharkComesAtThePlayerAWhileAfterTheWorldStartsAndItsBiteLowersHisHealth()
        {
            var scene = Hud.HudControlsTests.SceneWithActionButtons();
            var health = scene.Resolve<Survival.Models.PlayerStatus>().Health;
            var fabric = scene.Resolve<EnemyFabric>();
            for (var i = 0; i < 6f / Time.Step; i++)
                EngineLoop.Frame();
            Assert.Empty(fabric.GetManagers());

            for (var i = 0; i < 1.5f / Time.Step; i++)
                EngineLoop.Frame();
            var shark = Assert.IsType<ManagerEnemyShark>(Assert.Single(fabric.GetManagers().Values));
            Assert.Equal(Vector3.zero, shark.GetObject.transform.position);
            Assert.Equal(100, health.Value);

            for (var i = 0; i < 1f / Time.Step; i++)
                EngineLoop.Frame();
            Assert.Equal(80, health.Value);
        }
    }
}
