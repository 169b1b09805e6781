/*
 * Drives a tutorial through an ordered list of step groups, each naming main steps by path and
 * component uid. SetSelectSteps stores the groups, registers their components with the
 * interactable manager and enters the first group. The current group is then highlighted and
 * pointed at, and only its component or path is left interactable. A click on one of its main-step
 * components advances to the next group, and selecting any registered component jumps to the group
 * that contains it. Moving past the last group drops all groups and the click subscription, and
 * Save and Load persist the current index with the group list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Cloud.DataService.Interfaces;
using InteractableInterface;
using InteractableTutorial.Signals;
using Observer;
using Observer.Interfaces;
using Quests;
using Survival.Signals;
using UnityEngine;

namespace InteractableTutorial
{
    public class InteractableTutorialStepManager
    {
        private const string _saveKey = "Interactable.Tutorial";
        private readonly InteractableManager _interactableManager;
        private readonly ObserverManager _observerManager;
        private readonly IDataService _dataService;
        private List<SelectSteps> _selectSteps = new List<SelectSteps>();
        private SelectSteps _now;
        private string _nowComponentUid;
        private string _nowPath;
        private IObserverLite<Select> _componentSelect;
        private IObserverLite<Select> _componentClicked;
        /// <summary>
        /// True only while a group is active. Clicks are ignored while it is false, and reaching
        /// the end drops the steps only when it is true.
        /// </summary>
        private bool _loaded = false;
        private int _currentStepIndex = 0;

        public void Save()
        {
            var save = new Saved()
            {
                I = _currentStepIndex,
                L = _selectSteps
            };

            // The JSON string is built only for the log line. The data service receives the Saved
            // object itself.
            var data = JsonUtility.ToJson(save);
                Debug.Log("data --> " + data);
            _dataService.Save(_saveKey, save);
        }

        public void Load()
        {
            Saved saved = _dataService.Load<Saved>(_saveKey);
            if (saved == null)
                return;

            _currentStepIndex = saved.I;
            _selectSteps = saved.L;

            // Restores the current group from the saved index. This does not highlight it or
            // subscribe to clicks, and an empty saved list leaves no current group.
            _now = _selectSteps.Count == 0
                ? default
                : _selectSteps[_currentStepIndex];
        }

        public void Initialize()
        {
            // Resets the index and empties the list in place. Because SetSelectSteps stores the
            // caller's list by reference, that list is emptied too.
            _currentStepIndex = 0;
            _selectSteps.Clear();
        }

        public void Clear()
        {
            _dataService.Save<Saved>(_saveKey, null);
        }

        private void OnClickElement(Select select)
        {
            // Clicking a main-step component of the current group moves to the next index. On the
            // last group that index equals the count, so the steps are dropped.
            if (_loaded && _now.MainSteps.Exists(e => e.ComponentUid.Equals(select.ComponentUid)))
            {
                Debug.Log($"0.1 n {select.Name} c {select.ComponentUid} p {select.Path}");
                SetMainStepByIndex(_currentStepIndex + 1);
            }
        }

        private void SelectStepByIndex(int index)
        {
            // Out-of-range indices are ignored, such as the -1 that FindIndex gives for an unknown
            // component. For in-range indices SetMainStepByIndex returns false, so
            // SetSupportStepByIndex then also runs for the same index.
            if (index < 0
                || _selectSteps.Count <= index
                || SetMainStepByIndex(index))
                return;

            SetSupportStepByIndex(index);
        }

        /// <summary>
        /// Selecting a target of a registered step group goes to that group.
        /// </summary>
        private void OnSelectElement(Select select)
        {
            SelectStepByIndex(_selectSteps.FindIndex(s => s.MainSteps.Exists(e => e.ComponentUid.Equals(select.ComponentUid))));
        }

        public void SetSelectSteps(string name, List<SelectSteps> obj)
        {
            Debug.Log($"{name} --- {obj?.Count ?? -1}");
            _loaded = false;
            _currentStepIndex = 0;
            // Keeps the caller's list rather than a copy. A null list is logged with count -1.
            _selectSteps = obj;
            _selectSteps.ForEach(RegisterStep);
        }

        /// <summary>
        /// Keeps the group's targets with the interactable manager and listens for their selection;
        /// the first group is gone to at once.
        /// </summary>
        private void RegisterStep(SelectSteps steps)
        {
            steps.MainSteps.ForEach(e => _interactableManager.Find(e.ComponentUid));
            // Removing before adding keeps a single OnSelectElement subscription, even though this
            // runs once per group.
            _interactableManager.SelectComponent.Update -= OnSelectElement;
            _interactableManager.SelectComponent.Update += OnSelectElement;
            // Only the group at position 0 is entered at once.
            if (_selectSteps.IndexOf(steps) == 0)
                SelectStepByIndex(0);
        }

        public void DropSelectSteps()
        {
            _loaded = false;
            UnregisterStep();
            // Clears the list in place, emptying the caller's list too. The select subscription
            // stays attached, but with no groups FindIndex gives -1 and selections are ignored.
            _selectSteps.Clear();
            _now = default;
        }

        private void UnregisterStep()
        {
            if (_componentClicked != null)
                _componentClicked.Update -= OnClickElement;
        }

        private void GoToStepByPath(string path, string componentUid)
        {
            SetNow(path, componentUid);
        }

        private bool SetMainStepByIndex(int index)
        {
            // Clamps indices past the end to the count so the end check below catches them. b is
            // true only in that case, and it is the method's return value.
            var actualIndex = index;
            if (_selectSteps.Count <= index)
                actualIndex = _selectSteps.Count;

            bool b = actualIndex == _selectSteps.Count;

            // A negative index, or reaching the end, finishes the tutorial. Groups are dropped
            // only if one was active, and true tells the caller nothing more is to be done.
            if (actualIndex < 0 || _selectSteps.Count == actualIndex)
            {
                if(_loaded)
                    DropSelectSteps();
                return true;
            }

            _loaded = true;

            _currentStepIndex = actualIndex;
            _now = _selectSteps[actualIndex];
            // Chains forward when the next group has a single main step whose path equals this
            // group's first path. For example, groups with first paths A, A (one step) and B,
            // entered at 0, move on to 1; since B differs, group 1 is pointed at.
            if (actualIndex + 1 < _selectSteps.Count
                && _selectSteps[actualIndex + 1].MainSteps[0].Path
                    .Equals(_now.MainSteps[0].Path)
                && _selectSteps[actualIndex + 1].MainSteps.Count == 1)
            {
                SetMainStepByIndex(_currentStepIndex + 1);
            }
            else
            {
                SetSupportStepByIndex(actualIndex);
            }

            return b;
        }

        private void SetSupportStepByIndex(int index)
        {
            // Only indices above the count are turned away here. Callers pass indices already
            // checked to be below it.
            if (_selectSteps.Count < index)
                return;

            _currentStepIndex = index;
            _now = _selectSteps[index];

            GoToStepByPath(_now.MainSteps[0].Path, _now.MainSteps[0].ComponentUid);
        }

        private void SetNow(string path, string componentUid)
        {
            // Detaches the previous group's click handler first, so only one OnClickElement
            // subscription exists at a time.
            UnregisterStep();
            _nowComponentUid = componentUid;
            _nowPath = path;

            _componentSelect = _interactableManager.SelectComponent;
            _componentClicked = _interactableManager.ClickComponent;

            // Outside the overworld the target is marked by component uid, and in the overworld by
            // its path.
            if (World.GetWorldState != BaseScene.CurrentScene.Overworld)
            {
                _interactableManager.HighlightComponent(componentUid);
                _interactableManager.PointAtComponent(componentUid);
            }
            else
            {
                _interactableManager.HighlightPath(path);
                _interactableManager.PointAtPath(path);
            }

            // Only interactables whose id equals this component uid or this path stay enabled.
            _interactableManager.EnableInteractables(p =>
                p.Equals(componentUid) || p.Equals(path));

            _componentClicked.Update += OnClickElement;
        }

        [Serializable]
        private class Saved
        {
            public int I;
            public List<SelectSteps> L;
        }
    }
}
