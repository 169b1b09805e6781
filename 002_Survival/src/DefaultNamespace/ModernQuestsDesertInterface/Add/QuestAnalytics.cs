/*
 * Reports each quest start and completion to the analytics service. A start sends a
 * "start_daily_mission" event and a completion sends an "end_daily_mission" event, and both carry
 * the quest's Uid as the "step" parameter. Initialize subscribes both handlers to the shared start
 * and complete signals. Dispose removes the same method groups; delegate equality matches them, so
 * reporting stops.
 */
using System;
using Adrvertise;
using DefaultNamespace.ModernQuestsSystem.Data;
using DefaultNamespace.ModernQuestsSystem.Signals;
using Zenject;

namespace DefaultNamespace.ModernQuestsDesertInterface.Add {
    public class QuestAnalytics : IInitializable, IDisposable {
        private readonly AnalyticsRaft _analytics;
        private readonly ModernQuestStart _modernQuestStart;
        private readonly ModernQuestComplete _modernQuestComplete;

        private void OnQuestStart(FullInfoQuest quest) => _analytics.Send(
            new AnalyticsEvent(eventName: "start_daily_mission")
                .AddParamValue("step", quest.ModernQuest.Uid)
        );

        private void OnQuestComplete(FullInfoQuest quest) => _analytics.Send(
            new AnalyticsEvent(eventName: "end_daily_mission")
                .AddParamValue("step", quest.ModernQuest.Uid)
        );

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
