/*
 * Window marker whose uid and active state can be read from outside. The callbacks added through
 * Listen run each time the object is enabled or disabled, so a listener can re-read IsActive.
 * Unlisten drops all callbacks at once.
 */
using System;
using InteractableInterface.Interfaces;
using UnityEngine;
using Zenject;

namespace InteractableInterface.StandartView {
    public class InteractableWindow : MonoBehaviour, IInteractableWindow {

        private Action _updateState;
        [SerializeField] private string _uid;
        
        
        private Transform _parent;

        public string WindowUid {
            get => _uid;
        }
        
        public bool IsActive {
            get {
                return this.gameObject.activeSelf;
            }
        }
        
        public void Listen(Action onUpdate) {
            _updateState += onUpdate;
        }

        public void Unlisten() {
            _updateState = null;
        }

        private void OnEnable() {
            _updateState?.Invoke();
        }

        private void OnDisable() {
            _updateState?.Invoke();
        }

        public bool IsSelected { get; set; }
    }
}
