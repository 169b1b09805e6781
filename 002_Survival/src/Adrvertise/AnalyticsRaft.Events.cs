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

        /// <summary>
        /// The events' log: an event with its value.
        /// </summary>
        public AnalyticsRaft Events => this;

        public void LogEvent(string name, string value) => SendEvent(name, ("value", value));

        public void BuyStationQuest(string quest) => LogEvent("buy_station_quest", quest);
    }
}
