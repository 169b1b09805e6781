/*
 * Moves a finger across the hint components of one uid, step by step. Show reads the uid's
 * components from the keeper and places the finger on the one whose order number equals the
 * current step, starting at zero; each used component leaves the working list. Update steps and
 * re-reads whenever the keeper reports a change. A missing step or an empty list hides the finger
 * and resets the state.
 */
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace InteractableInterface.FlyingFinger {
    /// <summary>
    /// Вид тыкающего пальца
    /// </summary>
    public class FlyingFingerView : MonoBehaviour {
        [SerializeField] private GameObject _finger;
        private string _currentShowUid;
        private int _currentStep;
        private List<FlyingFingerComponent> _currentComponents = new List<FlyingFingerComponent>();

        /// <summary>
        /// ShowList reads the uid's hints before ShowStep steps to the first of them.
        /// </summary>
        public void Show(string uid) {
            _currentShowUid = uid;
            ShowFinger(true);
            ShowList();
            ShowStep();
        }

        public void Hide() {
            _currentShowUid = "";
            _currentStep = 0;
            _currentComponents = new List<FlyingFingerComponent>();
            ShowFinger(false);
        }

        private void Update() {
            // An empty, null or "0" uid means nothing is shown, so no refresh runs.
            if(_currentShowUid == "0" || _currentShowUid == null || _currentShowUid == "")
                return;

            if (_currentComponents.Count > 0 && FlyingFingerComponentKeeper.IsRefresh()) {
                ShowStep();
                ShowList();
            }
        }

        private void ShowList() {
            _currentComponents = FlyingFingerComponentKeeper.Get(_currentShowUid);
            StartShow();
        }

        private void StartShow() {
            if (_currentComponents.Count == 0) {
                Hide();
            }
        }

        private void ShowStep() {
            // Example: steps numbered 0, 1, 2 are visited in that order; if the numbering jumps
            // from 0 to 2, step 1 is not found and the finger hides.
            FlyingFingerComponent component = _currentComponents.Find(x => x.OrderNumber == _currentStep);
            _currentStep++;
            if (component == null) {
                Hide();
                return;
            }

            _currentComponents.Remove(component);
            if (_currentComponents.Count == 0)
                return;
            
            this.transform.SetParent(component.transform.parent);
            this.transform.localPosition = component.transform.localPosition;
        }

        private void ShowFinger(bool isShow) {
            _finger?.SetActive(isShow);
            _finger?.transform.SetAsLastSibling();
        }
    }

}
