/*
 * Shows the low-thirst and low-hunger alert. Show(status) decides when an alert applies. Show
 * fills both bars from PlayerStatus and pauses the game. Close, back, or the net and rain buttons
 * hide the window and lift the pause; the net and rain buttons then try to open the net mine or
 * the rain-water collector station.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Signals;
using Construct.Replace.Signals;
using Survival.Models;
using Survival.Signals;
using Survival.Views.UIView;
using Things;
using Things.Models;

namespace Survival.Windows{
    /// <summary>
    /// Окно с сообщением о нехватке воды и еды
    /// </summary>
    public class ThirstHungerAlertManager : AbstractWindowManager, Acme.Gui.Interfaces.IStatusAlert {
        private readonly UIThirstHungerAlertView _view;
        private readonly OnBack _onBack;
        private readonly PlayerStatus _status;
        private readonly OpenStation _openStation;
        private readonly PauseSettings _pauseSettings;
        private readonly ReplaceSignals _replaceSignals;

        public override void Listen() {
            _view.Listen(OnClose, OnNet, OnRain);
            _onBack.AddListener(delegate {
                if (!_view.gameObject.activeSelf) return;
                // Back listeners are cleared before closing so that the same press isn't handled
                // again.
                _onBack.RemoveListenerAll();
                OnClose();
            });
        }
        
        private void OnClose() {
            Hide(delegate {
                _onBack.RemoveListenerAll();
                _pauseSettings.IsPaused = false;
            });
        }
        
        private void OnNet() {
            Hide(delegate {
                _pauseSettings.IsPaused = false;
                OpenStation(ThingTypes.NetMine);
            });
        }
        
        private void OnRain() {
            Hide(delegate {
                _pauseSettings.IsPaused = false;
                OpenStation(ThingTypes.CollectorRainWater);
            });
        }

        private void OpenStation(string uid) {
            // Gives the construction check a delegate that retries this call with the same uid; on
            // false, the station isn't opened now.
            if (!_replaceSignals.CheckConstructionController(delegate { OpenStation(uid); })) {
                return;
            }
            _openStation.Dispatch(uid);
        }

        public override void Show() {
            // Filled before base.Show so that the window appears with current values.
            _view.SetThirst(_status.Thirst.Value, _status.Thirst.CurrentColor());
            _view.SetHunger(_status.Hunger.Value, _status.Hunger.CurrentColor());
            base.Show();
            _pauseSettings.IsPaused = true;
        }

        /// <summary>
        /// Thirst or hunger is low below its first alert step.
        /// </summary>
        public bool Show(Survival.Scales.Interfaces.IStatus status) => (status == _status.Thirst || status == _status.Hunger) && status.CurrentAlertNormilized() < 1f;

        /// <summary>
        /// Index 0 gives thirst's Uid; any other index gives hunger's.
        /// </summary>
        public string GetNm(int index) => (index == 0 ? _status.Thirst : _status.Hunger).Uid;
    }
}
