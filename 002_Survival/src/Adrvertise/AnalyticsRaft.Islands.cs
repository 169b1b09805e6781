namespace Adrvertise
{
    public partial class AnalyticsRaft
    {
        /// <summary>
        /// An event with its values in order.
        /// </summary>
        public void SendEvent(string name, string[] values) =>
            SendEvent(name, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(values, (v, i) => ($"value{i}", (object)v))));
    }
}
