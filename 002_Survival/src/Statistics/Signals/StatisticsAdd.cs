using Survival.Signals;

namespace Statistics.Signals
{
    /// <summary>
    /// Adds a value to a statistic by key; StatisticsManager sums it into the local value.
    /// </summary>
    public class StatisticsAdd : Signal<string, double>
    {
        public void Add(string key, double value) => Invoke(key, value);

        /// <summary>
        /// Counts one of the event named by its category, action and label.
        /// </summary>
        public void Dispatch(string category, string action, string label, object[] parameters) =>
            Invoke(category + "." + action + "." + label, 1);

        /// <summary>
        /// Counts the buy of the item (its "buy." statistic) and tells whether it is had without paying
        /// (an item that costs nothing).
        /// </summary>
        public bool forBuy(Things.Models.Item item)
        {
            Invoke("buy." + item.Uid, 1);
            return item.Cost == 0;
        }

        /// <summary>
        /// Adds the parameter's value to the statistic its tags name.
        /// </summary>
        public void Fire(Param param) => Invoke(param.Key, param.Value);

        /// <summary>
        /// Adds the event's value to its statistic (its group and key).
        /// </summary>
        public void Set<T>(Acme.Statistics.Statistics<T> statistics) =>
            Add($"{statistics.GroupKey}.{statistics.EventKey}", statistics.CustomProperty.Value);

        public void Execute(StatisticsValue value) => Invoke(value.Name, value.Data);

        /// <summary>
        /// Adds count to the statistic of the type and uid.
        /// </summary>
        public void Dispatch(StatisticsType type, int count, string uid) => Invoke($"{type}.{uid}", count);

        public void Add(string key) => Add(key, 1);

        public void Add(StatisticsType type) => Add(type.ToString());

        /// <summary>
        /// Counts one of the statistic's labelled event ("key.label").
        /// </summary>
        public void Add(string key, string label) => Add(key + "." + label);
    }
}
