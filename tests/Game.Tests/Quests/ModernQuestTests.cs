using System.Collections.Generic;
using DefaultNamespace.ModernQuestsSystem;
using DefaultNamespace.ModernQuestsSystem.Data;
using DefaultNamespace.ModernQuestsSystem.Signals;
using Start;
using Statistics.Signals;
using Survival.Controllers;
using Survival.Signals;
using Things.Models;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Quests
{
    public class ModernQuestTests
    {
        private readonly StatisticsHappened _happened = new StatisticsHappened();
        private readonly DiContainer _container;
        private readonly ModernQuestManager _manager;
        private FullInfoQuest _completed;
        private ItemsForAdd _prize;

        public ModernQuestTests()
        {
            EngineLoop.Reset();
            // The statistics and item signals, which the project installers are to bind.
            var addItems = new AddItemGroup();
            ProjectContext.Instance.Container.BindInstance(_happened);
            ProjectContext.Instance.Container.BindInstance(addItems);
            var host = new Host();
            host.Load("GameScene");
            Items.Instance.AllItems.Add(new Item { Uid = "wood", StackSize = 10 });
            _container = host.Context.Container;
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
            addItems.Listen(items => _prize = items);
            _manager.Restart();
        }

        [Fact]
        public void AQuestIsTakenAdvancedByItsConditionAndItsPrizeGiven()
        {
            _manager.TryToStartQuest("hunter");
            _happened.Invoke("kill_shark", 1);
            _happened.Invoke("kill_bird", 1);
            Assert.Null(_completed);
            _happened.Invoke("kill_shark", 1);

            Assert.Equal("hunter", _completed.Uid);
            Assert.True(_completed.IsCompleted);

            _manager.QuestTakeReward("hunter");

            Assert.Equal("wood", (string)_prize.Items[0].Uid);
            Assert.Equal(5, _prize.Quantity[0]);
            var quest = _container.Resolve<IModernQuestSaver>().Get("hunter");
            Assert.Equal(ModernQuestState.NOT_STARTED, quest.InstanceQuestData.ModernQuestState);
            Assert.Equal(0, quest.Value);
        }

        [Fact]
        public void AQuestNotTakenIsNotAdvancedAndADoubledPrizeGivesTwice()
        {
            _happened.Invoke("kill_shark", 2);
            Assert.Null(_completed);
            Assert.Equal(0, _container.Resolve<IModernQuestSaver>().Get("hunter").Value);

            _manager.TryToStartQuest("hunter");
            _happened.Invoke("kill_shark", 2);
            _container.Resolve<IModernQuestSaver>().Get("hunter").SaveValue.IsDoubled = true;
            _manager.QuestTakeReward("hunter");

            Assert.Equal(10, _prize.Quantity[0]);
        }
    }
}
