/*
 * Fills and closes a simple alert popup. The header and body texts are localized from keys made of
 * the given uid plus a fixed suffix, and the center button is the only control. Pressing it
 * dispatches the back signal with this window's Name.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Survival.Views.UIView;
using UniRx;

namespace Survival.Windows
{
    public class AlertPopupManager : AbstractWindowManager, 
        IOpen<string>,
        IPopUp
    {
        private readonly UIAlertPopup _view;
        private readonly OnBack _onBack;
        private readonly LocalizationManager _localization;

        public override void Listen()
        {
            _view.CenterButton.onClick.AddListener(OnClose);
        }

        public override void Unlisten()
        {
            _view.CenterButton.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// <para>
        /// WindowName_HeaderText
        /// WindowName_BodyText
        /// </para>
        /// </summary>
        public void Open(string uid)
        {
            // For example, uid "Shop" reads "Shop_HeaderText" and "Shop_BodyText". Nothing here
            // shows the window, so the caller opens it separately.
            _view.HeaderText.text = _localization.Localize($"{uid}_HeaderText");
            _view.DescriptionText.text = _localization.Localize($"{uid}_BodyText");
        }

        private void OnClose()
        {
            // The window's own Name travels with the signal so the handler knows which window to
            // close.
            _onBack.Dispatch(Name);
        }
    }
}
