/*
 * Popup opened with a station uid: it shows a localized description and an ok label for that uid,
 * then shows itself. Ok hides the popup and asks the station manager to open the same uid; close
 * and the back signal only hide it. The handlers are registered through Signal in Listen, and OnOk
 * reads the uid stored by Open.
 */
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
        /// Set by Open and read by OnOk; it stays null until the first Open.
        /// </summary>
        private string _uid;

        public override void Listen()
        {
            Signal(_view.OkButton.OnClick(OnOk));
            Signal(_view.CloseButton.OnClick(OnClose));
            Signal(_onBack.Listen(OnClose));
        }
        
        public override void Unlisten()
        {
            base.Unlisten();
        }
        
        public void Open(string uid)
        {
            _uid = uid;
            _view.Description.text = _localization.Content(_localization.Fixed(_uid), "wake_up");
            // The label is a delegate, so the text is looked up whenever the label is read, not
            // once here.
            _view.OkButton.Label = () => _localization.Content("ok");
            Show();
        }


        private void OnClose()
        {
            Hide();
        }


        /// <summary>
        /// Goes to the storage built: the backpack window opens on its station's panel.
        /// </summary>
        private void OnOk()
        {
            // Hides first, then opens the station.
            Hide();
            _stationManager.Open(_uid);
        }


        public class Transitions
        {
            public readonly OpenSignal<BackpackManager, string> Backpack=default;
        }
    }
}
