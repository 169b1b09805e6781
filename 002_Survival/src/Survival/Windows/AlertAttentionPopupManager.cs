/*
 * Shows a popup whose header and body come from localization keys built from a caller-supplied
 * uid, and closes it through the shared back signal. Listen attaches OnClose to the single center
 * button, and Unlisten clears every listener on that button, so each Listen wants a matching
 * Unlisten.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Survival.Views.UIView;
using UniRx;

namespace Survival.Windows
{
    public class AlertAttentionPopupManager : AbstractWindowManager,
        IOpen<string>,
        IPopUp
    {
        private readonly UIAlertAttentionPopup _view;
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
            // Passing "Quest" looks up "Quest_HeaderText" here and "Quest_BodyText" below. Open
            // only sets the text and does not show the window itself.
            _view.HeaderText.text = _localization.Localize($"{uid}_HeaderText");
            _view.DescriptionText.text = _localization.Localize($"{uid}_BodyText");
        }

        private void OnClose()
        {
            // Closing goes through the back signal carrying this window's own Name rather than
            // closing the view directly.
            _onBack.Dispatch(Name);
        }
    }
}
