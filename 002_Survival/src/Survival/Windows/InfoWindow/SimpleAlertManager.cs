/*
 * Fills an alert popup's header, text and icon from a SimpleAlertValue. While it is listening, a
 * press of the close button becomes an OnBack dispatch.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization;
using Acme.Localization.Controllers;
using Survival.Views.UIView;

namespace Survival.Windows.InfoWindow
{
    public class SimpleAlertManager : AbstractWindowManager, IOpen<SimpleAlertValue>, IPopUp
    {
        private readonly UIAlertPopup _view;
        private readonly OnBack _onBack;

        /// <summary>
        /// Open only writes the view and adds no listener, so close works only between Listen and
        /// Unlisten.
        /// </summary>
        public void Open(SimpleAlertValue value)
        {
            _view.Header.Row(value.Header);
            _view.Text.Row(value.Text);
            _view.Icon.sprite = value.Icon;
        }

        public override void Listen () => _view.CloseBtn.onClick.AddListener(OnClose);

        public override void Unlisten () => _view.CloseBtn.onClick.RemoveListener(OnClose);
        
        private void OnClose()
        {
            _onBack.Dispatch();
        }
    }
}
