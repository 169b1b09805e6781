/*
 * A pop-up that offers to unblock processes: the value passed to Open supplies the unblock
 * callback, and either button closes the window and removes its back handler.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;

namespace Survival.Controllers.Processes.Windows.UnblockProcessesWindow
{
    public class UnblockProcessesWindowManager : AbstractWindowManager, IOpen<UnblockProcessesWindowValue>, IPopUp
    {
        private readonly UnblockProcessesWindowView _view;
        private readonly OnBack _onBack;

        private UnblockProcessesWindowValue _value;

        public override void Listen()
        {
            _view.Listen(OnUnblock, OnClose);
        }

        private void OnUnblock()
        {
            // The window closes before the callback runs, so a callback that opens another window
            // does so after this one is shut.
            Close();
            _value.OnUnblock.Invoke();
            _onBack.Remove(OnClose);
        }

        private void OnClose()
        {
            Close();
            _onBack.Remove(OnClose);
        }

        public void Open(UnblockProcessesWindowValue value)
        {
            _value = value;
            base.Open();
        }
    }
}
