using System.Linq;

namespace Adrvertise
{
    /// <summary>
    /// An event with named parameters (e.g. a skill acquired), kept by the AnalyticsManager.
    /// </summary>
    public partial class AnalyticsRaft
    {
        public void SendEvent(string name, params (string Key, object Value)[] parameters) =>
            _analyticsManager.SendEvent(name, parameters.ToDictionary(p => p.Key, p => p.Value));

        public void SendEvent(string name, System.Collections.Generic.Dictionary<string, object> parameters) =>
            _analyticsManager.SendEvent(name, parameters);
    }
}
