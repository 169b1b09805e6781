/*
 * Drives quest progress. Initialize loads the saved quest instances, starts the quests whose
 * definitions have no start conditions, saves, subscribes to game events and broadcasts the list.
 * Each event adds its quantity to the matching start or end conditions, which starts or completes
 * quests as thresholds are reached. The changed state is then saved and the sorted list
 * rebroadcast. Start, complete and prize signals let other components react, and each state change
 * is followed by a Save through the saver.
 */
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace.ModernQuestsSystem.Data;
using DefaultNamespace.ModernQuestsSystem.EventsSource;
using DefaultNamespace.ModernQuestsSystem.Signals;
using DefaultNamespace.ModernQuestsSystem.SortQuests;
using Zenject;

namespace DefaultNamespace.ModernQuestsSystem {
    public class ModernQuestManager : IModernQuestManager, IInitializable {
        private readonly IEventsSourceForQuests _eventsSourceForQuests;
        private readonly ISourceDataAboutSort _sourceDataAboutSort;
        private readonly IModernQuestSaver _modernQuestSaver;
        private readonly ModernQuestsChange _modernQuestsChange;
        private readonly ModernQuestStart _modernQuestStart;
        private readonly ModernQuestComplete _modernQuestComplete;
        private readonly ModernQuestGivePrize _modernQuestGivePrize;
        /// <summary>
        /// The quests are saved and the list rebroadcast only when some condition counted the
        /// event, so unrelated events cost just one pass over the quests.
        /// </summary>
        private void OnEvents(string receivedEvent, int quantity) {
            if (!CheckConditions(receivedEvent, quantity))
                return;
            _modernQuestSaver.Save();
            FireQuestsChange();
        }

        /// <summary>
        /// Returns true if any quest counted the event. Complete quests are skipped. Not-started
        /// quests count only their start conditions, and in-progress quests count their end
        /// conditions.
        /// </summary>
        private bool CheckConditions(string receivedEvent, int quantity) {
            var isChanged = false;
            var quests = _modernQuestSaver.GetFullInfo();
            foreach (var quest in quests) {
                if (quest.InstanceQuestData.ModernQuestState == ModernQuestState.COMPLETE)
                    continue;

                if (quest.InstanceQuestData.ModernQuestState == ModernQuestState.NOT_STARTED) {
                    if (!CheckStartQuest(receivedEvent))
                        continue;

                    foreach (var strtCondition in quest.InstanceQuestData.StartConditions) {
                        if (strtCondition.RequiredEvent != receivedEvent)
                            continue;
                        // Any single start condition that reaches its RequiredValue starts the
                        // quest; start conditions need not all be met together. For example, a
                        // value of 2 with a required value of 3 and a quantity of 1 reaches 3 and
                        // starts the quest, which also saves and broadcasts from inside this loop.
                        strtCondition.Value += quantity;
                        isChanged = true;
                        if (strtCondition.Value >= strtCondition.RequiredValue)
                            ForcedStartQuest(quest.ModernQuest.Uid);
                    }
                    // An event that starts a quest is never counted toward that quest's end
                    // conditions.
                    continue;
                }

                bool isAnyEventUnique = false;
                foreach (var endCondition in quest.InstanceQuestData.EndСonditions) {
                    if (endCondition.RequiredEvent != receivedEvent)
                        continue;
                    isAnyEventUnique = true;
                    endCondition.Value += quantity;
                }
                if (isAnyEventUnique) {
                    // The quest completes only when every end condition has reached its
                    // RequiredValue; for example, conditions at 5/5 and 2/3 keep it in progress.
                    // Even without completion, isChanged is set because the counts moved.
                    if (CheckEnd(quest.InstanceQuestData.EndСonditions)) {
                        quest.InstanceQuestData.ModernQuestState = ModernQuestState.COMPLETE;
                        _modernQuestComplete.Fire(quest);
                    }
                    isChanged = true;
                }
            }

            return isChanged;
        }

        /// <summary>
        /// An empty condition list returns true.
        /// </summary>
        private bool CheckEnd(List<Condition> conditions) {
           foreach (var i in conditions) {
               var needCount = i.RequiredValue;
               var doneCount = i.Value;
               if (needCount > doneCount)
                   return false;
           }

           return true;
        }

        private bool CheckStartQuest(string receivedEvent) {
            // Only these two event names can advance start conditions; any other event leaves
            // not-started quests untouched.
            if (receivedEvent == "start_level" || receivedEvent == "complete_level")
                return true;

            else return false;
        }

        /// <summary>
        /// Quests are started before events are subscribed, so counting only begins after setup,
        /// and the final broadcast hands listeners the sorted list.
        /// </summary>
        public void Initialize() {
            _modernQuestSaver.Load();
            FireStartQuests();
            StartFirstQuestIfNeed();
            _modernQuestSaver.Save();
            _eventsSourceForQuests.ListenOnEvents(OnEvents);
            FireQuestsChange();
        }

        private void FireStartQuests() {
            foreach (var quest in _modernQuestSaver.GetFullInfo()) {
                if (quest.InstanceQuestData.ModernQuestState == ModernQuestState.NOT_STARTED) {
                    // This checks the database definition's start conditions, not the saved
                    // instance's.
                    if (quest.ModernQuest.StartConditions.Count == 0)
                        ForcedStartQuest(quest.ModernQuest.Uid);
                }
            }
        }

        private void StartFirstQuestIfNeed() {
            var quests = GetSortedQuests();
            // This applies only when exactly one quest exists and it has not started.
            if (quests.Count == 1 && quests[0].InstanceQuestData.ModernQuestState == ModernQuestState.NOT_STARTED) {
                ForcedStartQuest(quests[0].ModernQuest.Uid);
            }
        }
        /// <summary>
        /// Clear saves an empty list. Load then finds a non-null empty list and refills it from the
        /// database, so every quest returns to NOT_STARTED. No quest is started and nothing is
        /// broadcast here.
        /// </summary>
        public void Restart() {
            _modernQuestSaver.Clear();
            _modernQuestSaver.Load();
        }
        private void FireQuestsChange() => _modernQuestsChange.Fire(GetSortedQuests());
        private List<FullInfoQuest> GetSortedQuests() {
            var quests = _modernQuestSaver.GetFullInfo();
            SortQuests(quests, ModernQuestKind.BONUS);
            SortQuests(quests, ModernQuestKind.MAIN_DAILIES);
            return quests;
        }

        /// <summary>
        /// Moves every COMPLETE quest to the end and keeps the relative order within both groups;
        /// for example, [A done, B, C done, D] becomes [B, D, A, C].
        /// </summary>
        private void SortQuests(List<FullInfoQuest> quests, ModernQuestKind kind) {
            var withCompleteStatus = quests.FindAll(q => q.InstanceQuestData.ModernQuestState == ModernQuestState.COMPLETE);
            quests.RemoveAll(q => withCompleteStatus.Contains(q));

            for (int i = 0; i < withCompleteStatus.Count; i++)
                quests.Add(withCompleteStatus[i]);
        }

        /// <summary>
        /// Gives the prize before renewing the quest, so the prize signal still gets the completed
        /// instance.
        /// </summary>
        public void DoubleQuest(string uid) {
            var quest = _modernQuestSaver.Get(uid);
            _modernQuestGivePrize.Fire(quest);
            _modernQuestSaver.Renew(uid);
            FireQuestsChange();
        }

        /// <summary>
        /// Renew resets the quest to NOT_STARTED with zeroed end progress but keeps its start
        /// condition values. A start condition already past its RequiredValue starts the quest
        /// again on its next matching event. A quest without start conditions waits for the next
        /// Initialize or for TryToStartQuest.
        /// </summary>
        public void QuestTakeReward(string uid) {
            var quest = _modernQuestSaver.Get(uid);
            _modernQuestGivePrize.Fire(quest);

            _modernQuestSaver.Renew(uid);
            FireQuestsChange();
        }

        /// <summary>
        /// There is no state check, so calling this on a started quest fires the start signal
        /// again. For an unknown uid, Get returns null and the next line throws; TryToStartQuest
        /// checks for that.
        /// </summary>
        public void ForcedStartQuest(string uid) {
            var quest = _modernQuestSaver.Get(uid);
            quest.InstanceQuestData.ModernQuestState = ModernQuestState.IN_PROGRESS;
            _modernQuestStart.Fire(quest);
            _modernQuestSaver.Save();
            FireQuestsChange();
        }

        /// <summary>
        /// Marks the quest complete whether or not its end conditions are met, and fires the
        /// complete signal every time it is called.
        /// </summary>
        public void ForcedStopQuest(string uid) {
            var quest = _modernQuestSaver.Get(uid);
            quest.InstanceQuestData.ModernQuestState = ModernQuestState.COMPLETE;
            _modernQuestComplete.Fire(quest);
            _modernQuestSaver.Save();
            FireQuestsChange();
        }

        public List<string> GetStartedQuests() =>
            _modernQuestSaver.GetFullInfo().Where(q => q.IsActive).Select(q => q.Uid).ToList();

        /// <summary>
        /// Starts the quest unless it is unknown or already started or done.
        /// </summary>
        public void TryToStartQuest(string uid) {
            var quest = _modernQuestSaver.Get(uid);
            if (quest != null && quest.InstanceQuestData.ModernQuestState == ModernQuestState.NOT_STARTED)
                ForcedStartQuest(uid);
        }
    }
}
