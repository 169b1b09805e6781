using System;
using System.Collections.Generic;
using DefaultNamespace.ModernDialogs.Data;
using DefaultNamespace.ModernDialogs.Interface.Window;

namespace DefaultNamespace
{
    /// <summary>
    /// Opens windows one after another in the order they were pushed, so openings asked for
    /// while another one is being opened wait their turn instead of being lost.
    /// </summary>
    public class WindowsOpenSequencer
    {
        private readonly ModernDialogWindowManager _dialogWindow;
        private readonly Queue<Action> _queue = new Queue<Action>();
        private bool _running;

        /// <summary>
        /// Queues an opening; false when there is nothing to open.
        /// </summary>
        public bool Push(Action open)
        {
            if (open == null)
                return false;

            _queue.Enqueue(open);
            if (!_running)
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
            _running = true;
            try
            {
                while (_queue.Count > 0)
                    _queue.Dequeue()();
            }
            finally
            {
                _running = false;
            }
        }
    }
}
