/*
 * Drives the building of the location. On start it subscribes to the regenerate, quest-start and
 * tutorial-done signals and generates the tiles, scenery and garden beds. Places are generated
 * only after the tutorial signal reports done, and at most once. Regeneration rebuilds everything
 * around a tile and then saves the scenery, beds and places. Dispose removes the same three
 * subscriptions.
 */
using System;
using DefaultNamespace.ModernQuestsSystem.Data;
using DefaultNamespace.ModernQuestsSystem.Signals;
using DefaultNamespace.Places;
using Zenject;

namespace DefaultNamespace {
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
        /// Last value reported by the tutorial signal. Places are held back until it is true.
        /// </summary>
        private bool _tutorialIsDone;
        /// <summary>
        /// Set when places start, so a later tutorial or quest signal cannot run the place
        /// generator's first generation a second time.
        /// </summary>
        private bool _startedGeneratingPlaces;
        
        /// <summary>
        /// Each generator rebuilds around the given tile in this order, then the three savers write
        /// the result.
        /// </summary>
        private void Regenerate(int currentTile) {
            _tileGenerator.Regenerate(currentTile);
            _environmentGenerator.Regenerate(currentTile);
            _placeGenerator.Regeneration(currentTile);
            _gardenbedsManager.Regeneration(currentTile);
            SaveCurrent();
        }
        
        private void RestartBegin() {
        }

        private void RestartEnd() {
        }

        public void Initialize() {
            _regenerate.Listen(Regenerate);
            _modernQuestStart.Listen(OnQuestStart);
            _tutorialDone.Listen(OnTutorialDone);
            FirstGeneration();
        }

        public void SaveCurrent() {
            _environmentGenerator.Save();
            _gardenbedsManager.Save();
            _placeGenerator.Save();
        }

        /// <summary>
        /// A quest start only repeats the check, so it generates places only if the tutorial has
        /// already been reported done.
        /// </summary>
        private void OnQuestStart(FullInfoQuest quest) {
            CheckIfMayGeneratePlaces();
        }
        
        private void OnTutorialDone(bool isDone) {
            // A later false report clears the flag but does not undo places that have already
            // started.
            _tutorialIsDone = isDone;
            CheckIfMayGeneratePlaces();
        }

        private void CheckIfMayGeneratePlaces() {
            if (_startedGeneratingPlaces || !_tutorialIsDone) return;
            _startedGeneratingPlaces = true;
            _placeGenerator.FirstGeneration();
        }
        
        /// <summary>
        /// Ground tiles, scenery and garden beds at once; the beds wait for the places, which wait
        /// for the tutorial.
        /// </summary>
        private void FirstGeneration() {
            _tileGenerator.FirstGeneration();
            _environmentGenerator.FirstGeneration();
            _gardenbedsManager.FirstGeneration();
            CheckIfMayGeneratePlaces();
        }

        public void Dispose() {
            // Delegates made from the same method on the same instance compare equal, so these
            // calls remove the handlers added in Initialize.
            _regenerate.Unlisten(Regenerate);
            _modernQuestStart.Unlisten(OnQuestStart);
            _tutorialDone.Unlisten(OnTutorialDone);
        }
    }
}
