using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Survival.Views;


namespace Survival.Windows
{
    public class GoToStatusStoragePopupManager : AbstractWindowManager, IOpen<string>, IPopUp
    {
        private readonly   Controllers.StationManager _stationManager;
    	private readonly Views.UIView.UIGoToStatusStoragePopup _view;
        private readonly OnBack _onBack;
        private readonly LocalizationManager _localization;
        private readonly Transitions _transitions;        
        /// <summary>
        /// Uid passed to Open; it stays null until Open has run once.
        /// </summary>
        private string _uid;

        public override void Listen()
        {
        }
        
        /// <summary>
        /// Calls the base Unlisten so the base class can run its own unsubscription.
        /// </summary>
        public override void Unlisten()
        {
            base.Unlisten();
        }
        
        /// <summary>
        /// Takes a string uid, matching IOpen&lt;string&gt;; the Backpack transition also opens
        /// with a string.
        /// </summary>
        public void Open(string uid)
        {
        }


        private void OnClose()
        {
        }


        private void OnOk()
        {
        }


        public class Transitions
        {
            /// <summary>
            /// Opens BackpackManager with a string argument; the field is default-initialised, so
            /// it is null unless assigned elsewhere.
            /// </summary>
            public readonly OpenSignal<BackpackManager, string> Backpack=default;
        }
    }
}
