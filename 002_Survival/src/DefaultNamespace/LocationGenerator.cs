using System;
using DefaultNamespace.ModernQuestsSystem.Data;
using DefaultNamespace.ModernQuestsSystem.Signals;
using DefaultNamespace.Places;
using Zenject;

namespace DefaultNamespace {
    /// <summary>
    /// Zenject calls Initialize once after injection and Dispose when the container is torn down.
    /// </summary>
    public class LocationGenerator : IInitializable, IDisposable {
        private readonly TileGenerator _tileGenerator;
        private readonly LocationInstaller.RegenerateLocation _regenerate;
        private readonly GardenbedsManager _gardenbedsManager;
        private readonly Environment.EnvironmentGenerator _environmentGenerator;
        private readonly IPlaceGenerator _placeGenerator;
        private readonly ModernQuestStart _modernQuestStart;
        private readonly TutorialDone _tutorialDone;
        private readonly global::Survival.Islands.View.Shading _shading;
        private readonly Other.Loading _loading;
        private readonly Acme.Gui.Signals.PauseSettings _pauseSettings;
        private readonly LocationSettings _locationSettings;
        private readonly FlyManager _flyManager;
        private readonly AssetBundleLoader.Signals.AssetsLoadingDone _assetsLoadingDone;
        /// <summary>
        /// Place generation waits on both the finished tutorial and this flag, which is checked in
        /// CheckIfMayGeneratePlaces.
        /// </summary>
        private bool _tutorialIsDone;
        /// <summary>
        /// Guards against starting place generation more than once.
        /// </summary>
        private bool _startedGeneratingPlaces;
        
        /// <summary>
        /// The tile index says which tile to rebuild.
        /// </summary>
        private void Regenerate(int currentTile) {
        }
        
        private void RestartBegin() {
        }

        private void RestartEnd() {
        }

        public void Initialize() {
        }

        public void SaveCurrent() {
        }

        private void OnQuestStart(FullInfoQuest quest) {
        }
        
        private void OnTutorialDone(bool isDone) {
        }

        /// <summary>
        /// Called from both the quest and tutorial handlers, since either can be the last condition
        /// met.
        /// </summary>
        private void CheckIfMayGeneratePlaces() {
        }
        
        private void FirstGeneration() {
        }

        public void Dispose() {
        }
    }
}
