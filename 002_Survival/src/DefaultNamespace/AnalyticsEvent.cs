using System.Collections.Generic;

namespace DefaultNamespace
{
    /// <summary>
    /// An analytics event by name with its parameters, built up a parameter at a time.
    /// </summary>
    public class AnalyticsEvent
    {
        public readonly string Name;

        public readonly Dictionary<string, object> Parameters = new Dictionary<string, object>();

        public AnalyticsEvent(string eventName)
        {
            Name = eventName;
        }

        public AnalyticsEvent AddParamValue(string name, object value)
        {
            Parameters[name] = value;
            return this;
        }
    }
}
