/*
 * Counts the bonus quests that are in the COMPLETE state and passes the count to callbacks
 * registered with Listen. The count is rebuilt from the full list each time the quests-changed
 * signal fires.
 */
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace.ModernQuestsSystem.Data;
using DefaultNamespace.ModernQuestsSystem.Signals;

namespace DefaultNamespace.ModernQuestsDesertInterface.Button {
    public class QuestsCounter : Zenject.IInitializable, System.IDisposable {
        private readonly ModernQuestsChange _modernQuestsChange;
        public int CurrentCount { get; private set; }
        private System.Action<int> _onChangeCount;
        private void OnChange(List<FullInfoQuest> quests) {
            // Recounted from scratch on every change rather than adjusted, so an empty list gives
            // 0; for example, three bonus quests with two complete give 2. CurrentCount stays 0
            // until the first change signal arrives.
            CurrentCount = quests
                .Where(q => q.ModernQuest.Kind == ModernQuestKind.BONUS)
                .Where(q => q.InstanceQuestData.ModernQuestState == ModernQuestState.COMPLETE)
                .ToList()
                .Count();
            _onChangeCount?.Invoke(CurrentCount);
        }
        public void Initialize() => _modernQuestsChange.AddListener(OnChange);
        public void Dispose() => _modernQuestsChange.RemoveListener(OnChange);
        /// <summary>
        /// Registering does not call the callback with the current value; read CurrentCount for
        /// that.
        /// </summary>
        public void Listen(System.Action<int> onChange) => _onChangeCount += onChange;
        public void UnListen(System.Action<int> onChange) => _onChangeCount -= onChange;
    }
}
