/*
 * Runs a step-by-step tutorial overlay. Show activates the tutor rect, fills and shows one
 * GameOverInteractable per Data, and listens to a tap button. Each tap advances _currentStep; once
 * the step has reached the number of interactables, the next tap fires the completion callback,
 * clears it and unsubscribes. Coroutines are started through StartRoutine, which also records them
 * in _enumerators.
 */
using UnityEngine;
using Survival.Widgets.UI.Button;
using System;
using System.Collections;
using System.Collections.Generic;

namespace InteractableInterface.StandartView
{
    public class GameOverInteractableGroup : MonoBehaviour
    {
        [SerializeField] private GameOverInteractable[] _interactables;
        [SerializeField] private UISimpleButton _tapButton;
        [SerializeField] private GameObject _tutorRect;

        private int _currentStep;
        private Action _onTutorialDone;
        private List<IEnumerator> _enumerators = new List<IEnumerator>();

        public void Show(Data[] datas, Action onTutorialDone)
        {
            _enumerators = new List<IEnumerator>();
            
            DoShow();
            _onTutorialDone = onTutorialDone;
            SetInteractable(datas);
            Listen();
        }

        private void SetInteractable(Data[] datas)
        {
            foreach (var i in _interactables)
            {
                i.gameObject.SetActive(false);
            }

            // Uses the first datas.Length interactables, so datas must not be longer than the
            // _interactables array.
            for (int i = 0; i < datas.Length; i++)
            {
                var item = _interactables[i];
                item.Set(datas[i]);
                item.enabled = true;
                item.gameObject.SetActive(true);
            }
        }

        private void Listen()
        {
            StartRoutine(ListenClicks());
        }

        /// <summary>
        /// The subscription lasts until Next clears _onTutorialDone; WaitUntil checks that every
        /// frame.
        /// </summary>
        private IEnumerator ListenClicks()
        {
            _tapButton.onClick += OnButton;
            yield return new WaitUntil(() => _onTutorialDone == null);
            _tapButton.onClick -= OnButton;
        }

        /// <summary>
        /// Unity calls Reset in the editor when the component is added or reset; it drops the
        /// callback and hides every interactable.
        /// </summary>
        private void Reset()
        {
            _onTutorialDone = null;
            foreach (var i in _interactables)
            {
                i.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// With three interactables and _currentStep at 0, taps one to three raise the step to 3,
        /// and the fourth tap invokes the callback.
        /// </summary>
        private void Next()
        {
            Debug.Log($"Current step: {_currentStep}");
            if (_currentStep < _interactables.Length)
            {
                _currentStep += 1;
            }
            else
            {
                _onTutorialDone?.Invoke();
                _onTutorialDone = null;
                _tapButton.onClick -= OnButton;
            }
        }

        private void OnButton()
        {
            Next();
        }

        private void DoShow()
        {
            _tutorRect.SetActive(true);
            StartRoutine(Show());
        }

        private void StartRoutine(IEnumerator routine)
        {
            _enumerators.Add(routine);
            StartCoroutine(routine);
        }

        private void Start()
        {
            DoShow();
        }

        /// <summary>
        /// Hides the tutor rect only once the _interactables array is empty.
        /// </summary>
        private IEnumerator Show()
        {
            yield return new WaitUntil(() => _interactables.Length == 0);
            _tutorRect.SetActive(false);
        }

    }
}
