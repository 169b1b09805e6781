/*
 * Checks the modern quest manager on a world container. A quest "hunter" is added to the quest
 * database before the manager is resolved; it needs two "kill_shark" events and rewards five wood.
 * A listener records completed quests, and Restart runs last in the constructor. The test shows
 * that statistics events count for nothing until the quest is started, and that a doubled saved
 * quest gives its reward twice.
 */
using System.Collections.Generic;
using DefaultNamespace.ModernQuestsSystem;
using DefaultNamespace.ModernQuestsSystem.Data;
using DefaultNamespace.ModernQuestsSystem.Signals;
using Game.Tests.Inventory;
using Statistics.Signals;
using Survival.Drag.PlayerBackpacks;
using Xunit;
using Zenject;

namespace Game.Tests.Quests
{
    public class ModernQuestTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own world container,
        /// database entry and quest state.
        /// </summary>
        private readonly DiContainer _container = AddItemsTests.World();
        private readonly StatisticsHappened _happened;
        private readonly ModernQuestManager _manager;
        private FullInfoQuest _completed;

        public ModernQuestTests()
        {
            _happened = _container.Resolve<StatisticsHappened>();
            // The quest is in the database before Restart runs, so the restart sees it.
            _container.Resolve<ModernQuestsDb>().Items.Add(new ModernQuest
            {
                Uid = "hunter",
                Icon = "quests/hunter",
                StartConditions = new List<Condition>(),
                EndСonditions = new List<Condition> { new Condition { RequiredEvent = "kill_shark", RequiredValue = 2 } },
                Rewards = new List<Reward> { new Reward { Item = "wood", Quantity = 5 } }
            });
            _manager = _container.Resolve<ModernQuestManager>();
            _container.Resolve<ModernQuestComplete>().Listen(q => _completed = q);
            _manager.Restart();
        }

        /// <summary>
        /// Counts the wood in the large backpack, where the quest reward is expected to land.
        /// </summary>
        private int Wood() => _container.Resolve<PlayerBackpacksManager>().GetLargeBackpack().Count("wood");

        [Fact]
        public void AQuestNotTakenIsNotAdvancedAndADoubledPrizeGivesTwice()
        {
            _happened.Invoke("kill_shark", 2);
            Assert.Null(_completed);
            Assert.Equal(0, _container.Resolve<IModernQuestSaver>().Get("hunter").Value);

            _manager.TryToStartQuest("hunter");
            _happened.Invoke("kill_shark", 2);
            // The doubled flag is set on the saved value after the two kills and before the reward
            // is taken: 5 wood doubled gives the 10 asserted.
            _container.Resolve<IModernQuestSaver>().Get("hunter").SaveValue.IsDoubled = true;
            _manager.QuestTakeReward("hunter");

            Assert.Equal(10, Wood());
        }
    }
}
