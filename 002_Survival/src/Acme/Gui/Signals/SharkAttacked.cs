using System;
using Acme.Signals;

namespace Acme.Gui.Signals
{
    /// <summary>
    /// A shark attack on the raft: fired with true while a shark attacks and false when the attack
    /// ends; GetValue holds the last value fired.
    /// </summary>
    public class SharkAttacked : AbstractSignal<bool>
    {
        private bool _value;

        public override void Fire(bool value)
        {
            _value = value;
            base.Fire(value);
        }

        public bool GetValue() => _value;

        public IDisposable AddListener(Action<bool> listener) => Listen(listener);

        public IDisposable RemoveListener(Action<bool> listener) => Unlisten(listener);

        /// <summary>
        /// The shark was hit: its bite ends.
        /// </summary>
        public void Invoke() => Fire(false);
    }
}
