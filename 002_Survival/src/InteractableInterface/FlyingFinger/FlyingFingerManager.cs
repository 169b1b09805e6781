/*
 * Passes finger requests to the single view: a signal with isEnable true shows the hint for its
 * uid, false hides it, and unloading a level always hides it. Listeners are added on Initialize
 * and removed on Dispose.
 */
using System;
using LoadLevelManager.Signals;
using Zenject;

namespace InteractableInterface.FlyingFinger {
    public class FlyingFingerManager : IInitializable, IDisposable {
        private readonly FlyingFingerSignal _flyingFingerSignal;
        private readonly UnloadLevel _unloadLevel;
        private readonly FlyingFingerView _view;

        private void OnSignal(string uid, bool isEnable) {
            if(!isEnable)
                _view.Hide();
            else
                _view.Show(uid);
        }

        private void OnUnload() {
            _view.Hide();
        }

        public void Initialize() {
            _flyingFingerSignal.Listen(OnSignal);
            _unloadLevel.Listen(OnUnload);
        }

        public void Dispose() {
            _flyingFingerSignal.Unlisten(OnSignal);
            _unloadLevel.Unlisten(OnUnload);
        }

    }
}
