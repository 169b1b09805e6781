/*
 * Loads the game scene and checks that its installers log no exception and that services from
 * several features resolve afterwards.
 */
using System.Linq;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs;
using Start;
using Stories.Managers;
using UnityEngine;
using Xunit;

namespace Game.Tests.Start
{
    public class GameSceneTests
    {
        /// <summary>
        /// The engine loop is reset in the constructor, so each test in the class starts without
        /// frames or objects left from another.
        /// </summary>
        public GameSceneTests()
        {
            EngineLoop.Reset();
        }

        [Fact]
        public void TheGameWorldsFeatureInstallersBindAndInitialize()
        {
            // Counting log lines before the load limits the exception check to lines this load
            // writes.
            var logged = Debug.Lines.Count;
            var host = new Host();
            host.Load("GameScene");

            Assert.Empty(Debug.Lines.Skip(logged).Where(l => l.StartsWith("Exception")));
            Assert.NotNull(host.Context.Container.Resolve<StorieWindowManager>());
            // The rifle and ammo inject the FX spawner by class; the shop's timers load their saved list.
            Assert.NotNull(host.Context.Container.Resolve<FX.FxSpawner>());
            Assert.False(host.Context.Container.Resolve<IStopTimers>().IsStart("offer"));
        }
    }
}
