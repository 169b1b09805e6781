using System;

namespace Dublons.Signals
{
    public partial class DublonSignals
    {
        /// <summary>
        /// A dublon purchase starts (its analytics' values).
        /// </summary>
        public Action<Callador.Services.Analytics.Firebase.Signals.DublonSignals.DublonSignalBaseStartValue> DublonSignalBaseStart;
    }
}

namespace Callador.Services.Analytics.Firebase.Signals
{
    public static class DublonSignals
    {
        /// <summary>
        /// The values an analytics event of a dublon purchase's start carries, in order.
        /// </summary>
        public class DublonSignalBaseStartValue
        {
            public readonly object[] Values;

            public DublonSignalBaseStartValue(params object[] values) => Values = values;
        }
    }
}
