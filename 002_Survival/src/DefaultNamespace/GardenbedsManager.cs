/*
 * Grows the bed strip along x, with _x as the end of the strip. FirstGeneration waits until the
 * place generator is done, then asks the data manager for the next bed and has the fabric build it
 * from _x. Each completion adds the bed's width to _x and saves. Regeneration, on two particular
 * tile indexes, arms old objects, saves, and builds the next bed, this time with a drop.
 */
using Data.Location.Places;
using DefaultNamespace.Places;
using DefaultNamespace.ModernQuestsSystem.Signals;
using Zenject;
using UnityEngine;
using Survival.Islands;

namespace DefaultNamespace
{
    public class GardenbedsManager
    {
        [Inject] private readonly GardenbedFabric _fabric;
        [Inject] private readonly GardenbedsDataManager _dataManager;
        [Inject] private readonly LocationSettings _settings;
        [Inject] private readonly IPlaceGenerator _placeGenerator;
        [Inject] private readonly TutorialDone _tutorialDone;

        private float _x;
        private float _currentX;

        public void FirstGeneration()
        {
            // When the place generator isn't done, the callback is registered and removes itself
            // when it runs.
            if (_placeGenerator.IsEnd == false)
            {
                _placeGenerator.ListenOnEndLoadGeneration(OnEndPlaceGeneration);
                return;
            }
            
            OnEndPlaceGeneration();
        }

        private void OnSignalTutorialDone(bool isDone)
        {
            _tutorialDone.Event -= OnSignalTutorialDone;

            if(!_fabric.Load() || _fabric.GetAll().Count == 0)
            {
                FirstGeneration();
            }
            else
            {
                _x = _fabric.GetAll()[_fabric.GetAll().Count - 1].Position.x;
            }
        }

        private void OnEndPlaceGeneration()
        {
            _placeGenerator.UnListen(OnEndPlaceGeneration);
            GenerateGardenbed();
        }

        private void OnCompleteFirstGenerate(float max)
        {
            Save();
        }

        private void GenerateGardenbed()
        {
            _currentX = _x;
            
            GardenbedDataValue gardenBed = _dataManager.NextGardenbed();
            
            // The fabric calls this once per bed part, so a bed with two parts and width 40 moves
            // _x by 80.
            _fabric.Create(gardenBed, _currentX, () => { OnCompleteGenerate(gardenBed.Width); }, false);
        }

        private void OnCompleteGenerate(float width)
        {
            _x += width;
            Save();
        }

        public void Regeneration(int currentTile)
        {
            // With InnerLayers 3, only tiles 7 and 8 trigger a rebuild, and each of them starts a
            // new bed.
            if (currentTile == _settings.InnerLayers * 2 + 1 || currentTile == _settings.InnerLayers * 2 + 2)
                ReGenerateGardenbed();
        }

        private void ReGenerateGardenbed()
        {
            // The new bed starts where the strip ends (after the first bed or the saved ones).
            _currentX = _x;
            // With _x at 300 the cut is 100, so objects stored below x 100 are armed.
            float currentLayer = _currentX;
            // Arms everything more than 200 units behind the start of the current bed for removal
            // before spawning ahead.
            _fabric.DestroyUnnecessary(currentLayer - 200);
            // Saving here stores the armed objects with BlowCount 10.
            Save();

            GardenbedDataValue gardenBed = _dataManager.NextGardenbed();
            _fabric.Create(gardenBed, _currentX, () => { OnCompleteReGenerate(gardenBed.Width); }, true);
        }

        private void OnCompleteReGenerate(int width)
        {
            _x += width;
            // _currentX moves along with _x, so both point past the bed that was just built.
            _currentX += width;
            Save();
        }

        public void DestroyAll()
        {
            _fabric.DestroyAll();
        }

        public void Save()
        {
            _fabric.Save();
        }
    }
}
