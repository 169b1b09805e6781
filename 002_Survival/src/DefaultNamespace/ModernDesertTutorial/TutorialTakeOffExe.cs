/*
 * Tutorial step that waits for the player to take off. StartQuest arms a wait flag, ensures a
 * Shading component on the main camera's parent, logs the quest start and disables UI navigation
 * events. Tick polls input each frame; pressing E calls OnTakeOff, which logs completion, restores
 * navigation, clears the flag and removes the dim.
 */
using DefaultNamespace.ModernDesertTutorial.FreeResources;
using DefaultNamespace.ModernQuestsSystem;
using UnityEngine;
using UnityEngine.EventSystems;
using Zenject;

namespace DefaultNamespace.ModernDesertTutorial
{
    public class TutorialTakeOffExe : ITutorialExe, ITickable
    {
        private readonly global::Survival.Islands.View.Shading _shading;
        private readonly Statistics.Signals.StatisticsAdd _statisticsAdd;
        private readonly StartAltCorrection _startAltCorrection;
        private bool _isWaitTakeOff;

        public string Quest => "неизвестный";

        public void StartQuest()
        {
            _isWaitTakeOff = true;

            var camera = Camera.main;
            // Camera.main must have a parent transform; the returned component is discarded.
            _ = camera.transform.parent.gameObject.GetOrAddComponent<global::Survival.Islands.View.Shading>();
            _statisticsAdd.Add("TakeOffQuest", 0);
            EventSystem.current.sendNavigationEvents = false;
        }




        private void OnTakeOff()
        {
            _statisticsAdd.Add("TakeOffQuest", 1);
            EventSystem.current.sendNavigationEvents = true;
            _isWaitTakeOff = false;
            _shading.SetDim(0f);
        }

        private void TakeOff()
        {
            if (Input.GetKeyDown(KeyCode.F1))
            {
                _startAltCorrection.Start();
            }
        }

        public void EndQuest()
        {
        }

        public void Tick()
        {
            if (_isWaitTakeOff)
            {
                WaitTakeOff();
            }

            // Runs on every tick, even before StartQuest or after take-off, so F1 always calls
            // _startAltCorrection.Start().
            TakeOff();
        }

        private void WaitTakeOff()
        {
           
            if (Input.GetKeyDown(KeyCode.E))
            {
                OnTakeOff();

                return;
            }

           
        }

       
    }
}
