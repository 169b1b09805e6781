using System;
using System.Collections.Generic;
using DefaultNamespace.ModernQuestsSystem.Data;
using DefaultNamespace.ModernQuestsSystem.Signals;
using Zenject;

namespace DefaultNamespace.ModernQuestsSystem {
    /// <summary>
    /// Runs the tutorial's steps: a step starts as the quest it names starts and ends as that quest
    /// completes.
    /// </summary>
    public class ModernTutorialManager : IInitializable, IDisposable {
        [Inject] private List<ITutorialExe> _steps;
        [Inject] private ModernQuestStart _questStart;
        [Inject] private ModernQuestComplete _questComplete;

        public void Initialize() {
            _questStart.Listen(OnQuestStart);
            _questComplete.Listen(OnQuestComplete);
        }

        private void OnQuestStart(FullInfoQuest quest) => _steps.FindAll(step => step.Quest == quest.Uid).ForEach(step => step.StartQuest());

        private void OnQuestComplete(FullInfoQuest quest) => _steps.FindAll(step => step.Quest == quest.Uid).ForEach(step => step.EndQuest());

        public void Dispose() {
            _questStart.Unlisten(OnQuestStart);
            _questComplete.Unlisten(OnQuestComplete);
        }
    }
}
