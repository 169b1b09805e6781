using DefaultNamespace;

namespace Adrvertise
{
    /// <summary>
    /// An event built with its parameters, kept by the AnalyticsManager.
    /// </summary>
    public partial class AnalyticsRaft
    {
        public void Send(AnalyticsEvent analyticsEvent) =>
            _analyticsManager.SendEvent(analyticsEvent.Name, analyticsEvent.Parameters);
    }
}
