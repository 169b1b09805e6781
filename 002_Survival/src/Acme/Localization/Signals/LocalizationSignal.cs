using System;
using Acme.Signals;

namespace Acme.Localization.Signals
{
    public class LocalizationSignal
    {
        /// <summary>
        /// Fired after the language changed, so texts can be set again.
        /// </summary>
        public class OnLanguageChanged : AbstractSignal
        {
            public IDisposable AddListener(Action listener) => Listen(listener);

            public IDisposable Handle(Action listener) => Listen(listener);

            public IDisposable Remove(Action listener) => Unlisten(listener);
        }
    }
}
