using DefaultNamespace.ModernQuestsSystem.Data;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.ModernQuestsSystem {
    /// <summary>
    /// Binds the quest system into the container; every install step is currently empty, so nothing
    /// is bound here.
    /// </summary>
    public class ModernQuestsInstaller : MonoInstaller {
        [SerializeField] private ModernQuestsDb _db;
        public override void InstallBindings() {
            InstallSignals();
            InstallTutorial();
            InstallPrizeSequence();
            InstallDailyQuests();
        }

        private void InstallSignals() {
        }

        private void InstallTutorial() {
        }

        private void InstallPrizeSequence() {
        }

        private void InstallDailyQuests() {
        }
    }
}
