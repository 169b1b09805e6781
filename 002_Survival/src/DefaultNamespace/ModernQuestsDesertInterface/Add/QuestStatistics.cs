/*
 * Adds 1 to a statistics channel named from the quest's Uid whenever a quest starts or completes;
 * for example, Uid "q7" gives "channel:mission_daily_q7:try". The handlers are subscribed to the
 * shared quest signals in Initialize and removed in Dispose.
 */
using System;
using DefaultNamespace.ModernQuestsSystem.Data;
using DefaultNamespace.ModernQuestsSystem.Signals;
using Zenject;
using Statistics.Signals;

namespace DefaultNamespace.ModernQuestsDesertInterface.Add {
    public class QuestStatistics : IInitializable, IDisposable {
        private readonly StatisticsAdd _statisticsAdd;
        private readonly ModernQuestStart _modernQuestStart;
        private readonly ModernQuestComplete _modernQuestComplete;

        private void OnQuestStart(FullInfoQuest quest) => _statisticsAdd.Fire($"channel:mission_daily_{quest.ModernQuest.Uid}:try", 1);

        private void OnQuestComplete(FullInfoQuest quest) => _statisticsAdd.Fire($"channel:mission_daily_{quest.ModernQuest.Uid}:try", 1);

        public void Initialize() {
            _modernQuestStart.AddListener(OnQuestStart);
            _modernQuestComplete.AddListener(OnQuestComplete);
        }

        public void Dispose() {
            _modernQuestStart.RemoveListener(OnQuestStart);
            _modernQuestComplete.RemoveListener(OnQuestComplete);
        }
    }
}
