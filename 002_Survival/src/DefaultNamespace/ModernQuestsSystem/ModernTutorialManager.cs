using System;
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace.ModernQuestsSystem.Data;
using DefaultNamespace.ModernQuestsSystem.Signals;
using Zenject;

namespace DefaultNamespace.ModernQuestsSystem {
    /// <summary>
    /// Runs the tutorial's steps: a step starts as the quest it names starts (or is found in progress, as
    /// a saved game loads) and ends as that quest completes; the tutorial is done once every tutorial
    /// quest is complete.
    /// </summary>
    public class ModernTutorialManager : IDisposable {
        [Inject] private List<ITutorialExe> _steps;
        [Inject] private ModernQuestStart _questStart;
        [Inject] private ModernQuestComplete _questComplete;
        [Inject] private ModernQuestsChange _questsChange;
        [Inject] private TutorialDone _tutorialDone;
        private readonly HashSet<ITutorialExe> _started = new HashSet<ITutorialExe>();

        /// <summary>
        /// Listens as it is made, before the quest manager starts or loads any quest.
        /// </summary>
        [Inject]
        private void Listen() {
            _questStart.Listen(OnQuestStart);
            _questComplete.Listen(OnQuestComplete);
            _questsChange.Listen(OnQuestsChange);
        }

        private void OnQuestsChange(List<FullInfoQuest> quests) {
            foreach (var quest in quests.Where(q => q.InstanceQuestData.ModernQuestState == ModernQuestState.IN_PROGRESS))
                OnQuestStart(quest);
            if (!_tutorialDone.Value && quests.Where(q => q.ModernQuest.Kind == ModernQuestKind.Tutorial)
                    .All(q => q.InstanceQuestData.ModernQuestState == ModernQuestState.COMPLETE))
                _tutorialDone.Invoke(true);
        }

        private void OnQuestStart(FullInfoQuest quest) => _steps.FindAll(step => step.Quest == quest.Uid && _started.Add(step)).ForEach(step => step.StartQuest());

        private void OnQuestComplete(FullInfoQuest quest) => _steps.FindAll(step => step.Quest == quest.Uid && _started.Remove(step)).ForEach(step => step.EndQuest());

        public void Dispose() {
            _questStart.Unlisten(OnQuestStart);
            _questComplete.Unlisten(OnQuestComplete);
            _questsChange.Unlisten(OnQuestsChange);
        }
    }
}
