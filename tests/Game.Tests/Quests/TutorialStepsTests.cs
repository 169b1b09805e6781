using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DefaultNamespace.ModernDesertTutorial;
using DefaultNamespace.ModernQuestsSystem;
using Game.Tests.Inventory;
using Survival.Components;
using Survival.Signals;
using UnityEngine;
using Xunit;

namespace Game.Tests.Quests
{
    public class TutorialStepsTests
    {
        [Fact]
        public void TheWaterCatcherStepTurnsTheViewToTheStationInTheScene()
        {
            var scene = AddItemsTests.World();
            var station = new GameObject("catcher").AddComponent<UIStationComponent>();
            typeof(UIStationComponent).GetField("_station", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(station, "water_catcher");

            scene.Resolve<List<ITutorialExe>>().OfType<TutorialWaterCatcherLookAtExe>().Single().StartQuest();

            Assert.Equal("water_catcher", scene.Resolve<PlayerLookAt>().TargetId);
        }
    }
}
