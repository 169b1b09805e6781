using Start;
using Survival.Ai.Components.Behaviour;
using Survival.Ai.Crab;
using Survival.Ai.Enemy.Models;
using Survival.Ai.Spider;
using UnityEngine;
using Xunit;

namespace Game.Tests.Enemies
{
    public class MoverTests
    {
        [Fact]
        public void ASpidersMoverStandsItOnTheGroundAndWalksItToThePlayerAndStopsBesideIt()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            new GameObject("Ground").AddComponent<BoxCollider>().transform.localScale = new Vector3(100f, 1f, 100f);
            var player = GameObject.FindGameObjectWithTag("Player").transform;
            player.position = new Vector3(10f, 30f, 0f);

            // The spider's parts as its prefab holds them; its brain joins them as its manager does.
            var spider = new GameObject("Spider");
            spider.SetActive(false);
            // Set down on the ground's top, as the fabric sets its creatures at a ground point: its capsule sunk into the ground.
            spider.transform.position = new Vector3(0f, 0.5f, 0f);
            var animator = spider.AddComponent<Animator>();
            spider.AddComponent<CharacterController>();
            var mover = container.InstantiateComponent<Mover>(spider);
            mover.MinDistance = 2f;
            spider.AddComponent<WalkerRandom>();
            spider.AddComponent<PlayerIdler>();
            container.InstantiateComponent<MeleeAttacker>(spider);
            container.Bind<DefaultNamespace.AlertsShow>().AsSingle();
            container.InstantiateComponent<Mortal>(spider);
            var manager = new CrabManager();
            manager.Initialiaze(spider, new EnemyModel { MovementSpeed = 4f });
            new SpiderBrain(manager);
            spider.SetActive(true);

            EngineLoop.Frame();
            EngineLoop.Frame();
            Assert.True(animator.GetBool("crawl"));
            Assert.Equal(1, animator.GetInteger("state"));
            for (var i = 0; i < 300; i++)
                EngineLoop.Frame();

            // It stood up on the ground (its foot a controller's skin over the top at 0.5) and walked there, not to the height of the player.
            Assert.Equal(1.58f, spider.transform.position.y, 2);
            Assert.Equal(8f, spider.transform.position.x, 2);
            Assert.False(animator.GetBool("crawl"));
            Assert.Equal(0, animator.GetInteger("state"));
        }
    }
}
