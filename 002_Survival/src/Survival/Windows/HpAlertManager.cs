using Acme.Gui.Abstractions;
using Acme.Gui.Signals;
using DefaultNamespace;
using Survival.Controllers;
using Survival.Models;
using Survival.Views;
using Construct.Replace.Signals;


namespace Survival.Windows
{
    /// <summary>
    /// Low health alert; unlike the other popups it does not implement IPopUp, and it overrides
    /// Show.
    /// </summary>
    public class HpAlertManager : AbstractWindowManager
    {
        private readonly Views.UIView.UIHpAlertView _view;
        private readonly OnBack _onBack;
        private readonly PlayerStatus _status;
        private readonly Transitions _transitions;
        private readonly NewBuildProxyHelper _builder;
        private readonly StationManager _stationManager;
        private readonly PauseSettings _pauseSettings;
        private readonly ReplaceSignals _replaceSignals;



        public override void Listen()
        {
            _view.Listen(OnClose, OnCanopy);
            _onBack.AddListener(OnClose);
        }


        private void OnClose()
        {
            Hide(delegate {
                _onBack.RemoveListener(OnClose);
                _pauseSettings.IsPaused = false;
            });
        }


        /// <summary>
        /// Closes the alert and opens the backpack on the inventory, where the shelter is crafted.
        /// </summary>
        private void OnCanopy()
        {
            Hide(delegate {
                _onBack.RemoveListener(OnClose);
                _pauseSettings.IsPaused = false;
                _transitions.Backpack.Open(Widgets.DragInventoryAuxCtx.TypeId);
            });
        }


        /// <summary>
        /// Shows the player's health with the way to shelter, and pauses the game as the other alerts do.
        /// </summary>
        public override void Show()
        {
            _view.SetHp(_status.Health.Value);
            _view.ShowButton(true);
            base.Show();
            _pauseSettings.IsPaused = true;
        }


        public class Transitions
        {
            public readonly OpenSignal<BackpackManager, string> Backpack = null;
        }
    }
}
