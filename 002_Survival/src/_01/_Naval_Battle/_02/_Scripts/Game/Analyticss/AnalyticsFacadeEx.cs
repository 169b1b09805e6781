using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace _01._Naval_Battle._02._Scripts.Game.Analyticss
{
    /// <summary>
    /// The analytics events the game sends, with their parameters: kept and logged, nothing is sent.
    /// </summary>
    public class AnalyticsFacadeEx
    {
        public static AnalyticsFacadeEx Instance { get; } = new AnalyticsFacadeEx();

        public readonly List<KeyValuePair<string, Dictionary<object, object>>> Events =
            new List<KeyValuePair<string, Dictionary<object, object>>>();

        public void SendEvent(string name, Dictionary<object, object> parameters)
        {
            Events.Add(new KeyValuePair<string, Dictionary<object, object>>(name, parameters));
            Debug.Log("Analytics " + name + " " + string.Join(", ", parameters.Select(x => x.Key + "=" + x.Value)));
        }

        /// <summary>
        /// An event with detail: kept as any other.
        /// </summary>
        public void SendVerboseEvent(string name, Dictionary<object, object> parameters) => SendEvent(name, parameters);
    }

    public static class AnalyticsConstants
    {
        public static class EventName
        {
            public const string AssetBundleBurned = "asset_bundle_burned";
        }

        public const string SPEED_UP_UPGRADE_STATION_PLACE = "speed_up_upgrade_station";
    }
}
