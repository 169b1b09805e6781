/*
 * Runs an extended-process popup. Open must come first: it stores the value that Listen then reads
 * to fill the view and wire its buttons.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;

namespace DefaultNamespace.ProcessesExtended.ProcessesExtendedWindow
{
    /// <summary>
    /// The window of an extended process: shows the item it is for and buys it (OnBuy) or closes.
    /// </summary>
    public class ProcessesExtendedWindowManager : AbstractWindowManager, IOpen<ProcessesExtendedWindowValue>, IPopUp
    {
        private readonly ProcessesExtendedWindowView _view;

        private ProcessesExtendedWindowValue _value;

        public void Open(ProcessesExtendedWindowValue value)
        {
            _value = value;
            base.Open();
        }

        public override void Listen()
        {
            // The item picture shows only when the value has an item, and the video and pro
            // buttons are always hidden.
            _view.EnableItem(_value.Item != null);
            if (_value.Item != null)
                _view.SetItem(_value.Item.Icon);
            _view.EnableVideoButton(false);
            _view.EnableProButton(false);
            // The first callback buys; the other three all just close.
            _view.Listen(OnBuy, Close, Close, Close);
        }

        public override void Unlisten()
        {
            _view.Unlisten();
        }

        private void OnBuy()
        {
            // The window closes first, so OnBuy runs with it already shut.
            Close();
            _value.OnBuy?.Invoke();
        }
    }
}
