using System;

namespace Acme.Signals
{
    /// <summary>
    /// What a Listen hands back: disposing it takes the listener off again. A window keeps these
    /// with Signal and releases them with Unsignal or when it hides.
    /// </summary>
    public sealed class SignalSubscription : IDisposable
    {
        private Action _release;

        public SignalSubscription(Action release)
        {
            _release = release;
        }

        public void Dispose()
        {
            var release = _release;
            _release = null;
            release?.Invoke();
        }
    }
}
