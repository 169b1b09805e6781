using System;
using Acme.Signals;

namespace Acme.Gui.Signals
{
    /// <summary>
    /// The game's pause: fired with true when the game pauses and false when it goes on; IsPause
    /// holds the last value fired.
    /// </summary>
    public partial class Pause : AbstractSignal<bool>
    {
        public bool IsPause { get; private set; }

        /// <summary>
        /// The pause's state now: true while the game is paused.
        /// </summary>
        public bool Cond => IsPause;

        public override void Fire(bool value)
        {
            IsPause = value;
            base.Fire(value);
        }

        public IDisposable AddListener(Action<bool> listener) => Listen(listener);

        public IDisposable Handle(Action<bool> listener) => Listen(listener);

        public IDisposable RemoveListener(Action<bool> listener) => Unlisten(listener);

        public IDisposable Remove(Action<bool> listener) => Unlisten(listener);
    }
}
