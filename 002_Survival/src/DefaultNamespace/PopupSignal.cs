using System;
using System.Threading;

namespace DefaultNamespace
{
    /// <summary>
    /// Asks (through the message broker) for a popup with these lines and image, calling back on
    /// the given thread when it closes.
    /// </summary>
    public class PopupSignal
    {
        public string[] Lines;
        public Action Callback;
        public string ImageRef;
        public SynchronizationContext Thread;
    }
}
