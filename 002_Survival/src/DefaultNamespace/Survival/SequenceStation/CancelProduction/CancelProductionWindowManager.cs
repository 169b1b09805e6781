/*
 * Drives a confirmation popup whose OK button runs a caller-supplied callback. Open sets a fixed
 * icon, opens the window and keeps the caller's value. Listen wires the view's OK, cancel and
 * close buttons. Cancel and close only invoke the back signal, while OK first calls the stored
 * OnOk callback and then goes back.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization.Interfaces;
using DefaultNamespace.Survival.SequenceStation.StationUpgradePanel;
using Survival.Models;

namespace DefaultNamespace.Survival.SequenceStation.CancelProduction
{
    public class CancelProductionWindowManager : AbstractWindowManager, IPopUp, IOpen<CancelProductionWindowValue>
    {
        private readonly CancelProductionWindowView _view;
        private readonly OnBack _onBack;
        
        /// <summary>
        /// Kept by Open and read only when OK is pressed; the null-conditional call skips an OnOk
        /// that was never set.
        /// </summary>
        private CancelProductionWindowValue _value;
        
        public override void Listen()
        {
            _view.Listen(OnOk, OnCancel);

            // The close button goes through the same back signal as cancel, so neither of them
            // runs the OK callback.
            _view.SubscribeBackButton(_view.BackFast, _onBack);
        }

        private void OnCancel()
        {
            _onBack.Invoke();
        }

        /// <summary>
        /// Runs the opener's OK (stopping its upgrade) before closing the popup, so it still runs
        /// if closing tears the window down.
        /// </summary>
        private void OnOk()
        {
            _value.OnOk?.Invoke();
            _onBack.Invoke();
        }

        public void Open(CancelProductionWindowValue value)
        {
            SetIcon("stations");
            base.Open();
            // Stored after the base open; the button handlers read it only later, when pressed.
            _value = value;
        }

        private void SetIcon(string icon)
        {
            _view.SetIcon(icon);
        }
    }
}
