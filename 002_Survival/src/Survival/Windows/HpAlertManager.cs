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
        }


        private void OnClose()
        {
        }


        private void OnCanopy()
        {
        }


        /// <summary>
        /// Overrides the base Show; the body is empty, so nothing runs here.
        /// </summary>
        public override void Show()
        {
        }


        public class Transitions
        {
            /// <summary>
            /// Explicitly null; any use before it is assigned would throw a NullReferenceException.
            /// </summary>
            public readonly OpenSignal<BackpackManager, string> Backpack = null;
        }
    }
}
