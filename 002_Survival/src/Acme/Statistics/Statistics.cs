using Statistics;

namespace Acme.Statistics
{
    /// <summary>
    /// A statistic event: what it is about, its property, its key in its group and its kind.
    /// </summary>
    public class Statistics<T>
    {
        public Content Content;
        public StringCustomProperty CustomProperty;
        public string EventKey;
        public string GroupKey;
        public T Type;
    }
}
