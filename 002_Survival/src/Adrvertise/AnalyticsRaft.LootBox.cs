using System.Linq;

namespace Adrvertise
{
    /// <summary>
    /// An event with its flags (a box's promo shown, clicked, closed); each flag is counted for the purchase limits.
    /// </summary>
    public partial class AnalyticsRaft
    {
        public void Send(string name, params Flag[] flags)
        {
            foreach (var flag in flags)
                GameAnalyticsStats.Add(flag.Key, flag.Value?.ToString());
            _analyticsManager.TrackEvent(name, flags.ToDictionary(f => f.Key, f => f.Value?.ToString()));
        }
    }

    public class Flag
    {
        public readonly string Key;
        public readonly object Value;

        public Flag(string key, object value)
        {
            Key = key;
            Value = value;
        }
    }

    public static class AnalyticNames
    {
        public const string PROMO_CLICK = "promo_click";
        public const string PROMO_CLOSE = "promo_close";
    }

    public static class AnalyticKeys
    {
        public const string IAP = "iap";
        public const string IAP_FLOW = "iap";
        public const string PRE_PAY_PRICE = "pre_pay_price";
    }

    /// <summary>
    /// How many events told a key's value (how often a product's promo was met).
    /// </summary>
    public static class GameAnalyticsStats
    {
        private static readonly System.Collections.Generic.Dictionary<string, int> Counts =
            new System.Collections.Generic.Dictionary<string, int>();

        public static void Add(string key, string value) => Counts[key + ":" + value] = Count(key, value) + 1;

        public static int Count(string key, string value) => Counts.TryGetValue(key + ":" + value, out var count) ? count : 0;
    }
}
