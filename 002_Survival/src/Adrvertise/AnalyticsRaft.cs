namespace Adrvertise
{
    /// <summary>
    /// The game's analytics front. Partial: the members its callers use are added beside this file.
    /// </summary>
    public partial class AnalyticsRaft
    {
        /// <summary>
        /// A section of the game opened, a task's progress, and an action on a map resource.
        /// </summary>
        public void Section(enums.AnalyticsSectionName section) => SendEvent("section", ("name", section.ToString()));

        public void Progress(enums.AnalyticsProgressStatus status, enums.AnalyticsTaskName task, string data) =>
            SendEvent("progress", ("status", status.ToString()), ("task", task.ToString()), ("data", data));

        public void Map(enums.AnalyticsMapAction action, enums.AnalyticsMapResource resource, string data) =>
            SendEvent("map", ("action", action.ToString()), ("resource", resource.ToString()), ("data", data));

        /// <summary>
        /// A station combined (upgraded for dublons): its kind and name.
        /// </summary>
        public void NewEventCombinedStationBasement(string station, string name) =>
            SendEvent("combined_station_basement", ("station", station), ("name", name));

        /// <summary>
        /// An event with the player's level, a count and its data.
        /// </summary>
        public void SendEventCount(string name, int level, int count, string data) =>
            SendEvent(name, ("level", level), ("count", count), ("data", data));

        /// <summary>
        /// The analytics manager is the scene's where one is bound (injected), else one of its own.
        /// </summary>
        public AnalyticsRaft() => _analyticsManager = new Acme.Analytics.AnalyticsManager();

        /// <summary>
        /// An event of a window's view and the action taken in it, sent by NewEventSuperBox.
        /// </summary>
        public AnalyticsRaft(string view, string action) : this()
        {
            _view = view;
            _action = action;
        }

        private readonly string _view, _action;

        public void NewEventSuperBox() => SendEvent("superbox", ("view", _view), ("action", _action));
    }
}
