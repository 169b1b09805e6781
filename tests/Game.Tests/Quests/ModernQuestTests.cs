using System.Collections.Generic;
using Acme.Cloud.DataService;
using Acme.Cloud.DataService.Interfaces;
using DefaultNamespace.ModernQuestsSystem;
using DefaultNamespace.ModernQuestsSystem.Data;
using DefaultNamespace.ModernQuestsSystem.EventsSource;
using DefaultNamespace.ModernQuestsSystem.Signals;
using Statistics.Signals;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Quests
{
    public class ModernQuestTests
    {
        [Fact]
        public void AQuestWhoseConditionIsMetCompletesAndItsPrizeIsGiven()
        {
            var db = ScriptableObject.CreateInstance<ModernQuestsDb>();
            db.Items.Add(new ModernQuest
            {
                Uid = "hunter",
                StartConditions = new List<Condition>(),
                EndСonditions = new List<Condition> { new Condition { RequiredEvent = "kill_shark", RequiredValue = 2 } },
                Rewards = new List<Reward> { new Reward { Item = "wood", Quantity = 5 } }
            });
            var container = new DiContainer();
            container.Bind<ModernQuestsDb>().FromInstance(db).AsSingle();
            container.Bind<IDataService>().FromInstance(new DataService()).AsSingle();
            container.Bind<StatisticsHappened>().AsSingle();
            container.Bind<ModernQuestsChange>().AsSingle();
            container.Bind<ModernQuestStart>().AsSingle();
            container.Bind<ModernQuestComplete>().AsSingle();
            container.Bind<ModernQuestGivePrize>().AsSingle();
            container.Bind<QuestsChangerAfterLoad>().AsSingle();
            container.Bind<IModernQuestSaver>().To<ModernQuestSaver>().AsSingle();
            container.BindInterfacesAndSelfTo<StatisticsEventsSourceForQuests>().AsSingle();
            container.BindInterfacesAndSelfTo<ModernQuestManager>().AsSingle();
            container.Resolve<IModernQuestSaver>().Load();
            container.Resolve<StatisticsEventsSourceForQuests>().Initialize();
            container.Resolve<ModernQuestManager>().Initialize();
            FullInfoQuest completed = null, prized = null;
            container.Resolve<ModernQuestComplete>().Listen(q => completed = q);
            container.Resolve<ModernQuestGivePrize>().Listen(q => prized = q);
            var happened = container.Resolve<StatisticsHappened>();

            Assert.Equal(ModernQuestState.IN_PROGRESS, container.Resolve<IModernQuestSaver>().Get("hunter").InstanceQuestData.ModernQuestState);
            happened.Invoke("kill_shark", 1);
            happened.Invoke("kill_bird", 1);
            Assert.Null(completed);
            happened.Invoke("kill_shark", 1);

            Assert.Equal("hunter", completed.Uid);
            Assert.True(completed.IsCompleted);

            container.Resolve<ModernQuestManager>().QuestTakeReward("hunter");

            Assert.Equal(5, prized.Config.Rewards[0].Quantity);
            Assert.Equal(ModernQuestState.NOT_STARTED, container.Resolve<IModernQuestSaver>().Get("hunter").InstanceQuestData.ModernQuestState);
            Assert.Equal(0, container.Resolve<IModernQuestSaver>().Get("hunter").Value);
        }
    }
}
