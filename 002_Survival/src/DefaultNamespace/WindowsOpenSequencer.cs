using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Acme.Gui.Controllers;
using DefaultNamespace.ModernDialogs.Data;
using DefaultNamespace.ModernDialogs.Interface.Window;

namespace DefaultNamespace
{
    /// <summary>
    /// Opens windows one after another in the order they were pushed: an opening that shows a window
    /// waits for it to close before the next one runs, so openings asked for meanwhile wait their turn.
    /// </summary>
    public class WindowsOpenSequencer
    {
        private readonly ModernDialogWindowManager _dialogWindow;
        private readonly WindowsController _windows;
        private readonly Queue<Action> _queue = new Queue<Action>();
        private bool _running;
        private AbstractWindowManager _waiting;

        [Zenject.Inject]
        private void Listen() => _windows.OnClose += OnClose;

        /// <summary>
        /// Queues an opening; false when there is nothing to open.
        /// </summary>
        public bool Push(Action open)
        {
            if (open == null)
                return false;

            _queue.Enqueue(open);
            Run();
            return true;
        }

        /// <summary>
        /// Opens the dialog windows of the list in turn.
        /// </summary>
        public void StartPipe(List<ModernDialogWindowValue> list)
        {
            foreach (var value in list)
                Push(() => _dialogWindow.Open(value));
        }

        private void Run()
        {
            if (_running)
                return;
            _running = true;
            try
            {
                while (_waiting == null && _queue.Count > 0)
                {
                    var before = _windows.Current;
                    _queue.Dequeue()();
                    if (_windows.Current != before && _windows.Current != null && _windows.Current.IsShown)
                        _waiting = _windows.Current;
                }
            }
            finally
            {
                _running = false;
            }
        }

        private void OnClose(AbstractWindowManager window)
        {
            if (window != _waiting)
                return;
            _waiting = null;
            // The next opening runs once the closing window has hidden its view (the frame after).
            DG.Tweening.DOVirtual.DelayedCall(0f, Run);
        }
    }
}
