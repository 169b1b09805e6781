/*
 * Connects the tutorial signals to the step and analytic managers once Zenject calls Initialize,
 * and detaches them in Dispose. A registration signal passes the run name and step groups to the
 * analytic manager first and then to the step manager. An unregistration signal only drops the
 * step manager's groups, and a level unload erases both managers' stored data.
 */
using System;
using System.Collections.Generic;
using InteractableTutorial.Signals;
using LoadLevelManager.Signals;
using Quests;
using Survival.Signals;
using Zenject;

namespace InteractableTutorial
{
    public class InteractableTutorialManager : IInitializable, IDisposable
    {
        private readonly InteractableTutorialStepManager _tutorialStepManager;
        private readonly InteractableTutorialAnalyticManager _tutorialAnalyticManager;
        private readonly RegisterTutorialStep _registerSteps;
        private readonly UnregisterTutorialStep _unregisteSteps;
        private readonly OnInterfaceInitialized _onInterfaceInitialized;
        private readonly UnloadLevel _unloadLevel;

        public void Dispose()
        {
            _registerSteps.OnEvent -= SetSelectSteps;
            _unregisteSteps.OnEvent -= DropSelectSteps;
            _unloadLevel.OnEvent -= Clear;
        }

        public void Initialize()
        {
            _registerSteps.OnEvent += SetSelectSteps;
            _unregisteSteps.OnEvent += DropSelectSteps;
            _unloadLevel.OnEvent += Clear;
        }

        /// <summary>
        /// Restores only the step manager's saved progress. The analytic manager is not reloaded
        /// here.
        /// </summary>
        public void Load()
        {
            _tutorialStepManager.Load();
        }

        public void Clear()
        {
            _tutorialAnalyticManager.Clear();
            _tutorialStepManager.Clear();
        }

        private void SetSelectSteps(string name, List<SelectSteps> obj)
        {
            _tutorialAnalyticManager.StartTutorialSteps(name, obj);
            _tutorialStepManager.SetSelectSteps(name, obj);
        }

        private void DropSelectSteps()
        {
            _tutorialStepManager.DropSelectSteps();
        }
    }
}
