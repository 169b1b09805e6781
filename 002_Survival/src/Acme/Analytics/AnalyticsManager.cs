using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Acme.Analytics
{
    /// <summary>
    /// The game's analytics: each event is kept with its parameters and logged; nothing is sent.
    /// </summary>
    public class AnalyticsManager
    {
        public readonly List<KeyValuePair<string, Dictionary<string, object>>> Events = new List<KeyValuePair<string, Dictionary<string, object>>>();

        private RateUsWindowEvents _rateUsWindow;

        public RateUsWindowEvents RateUsWindow => _rateUsWindow ??= new RateUsWindowEvents(this);

        public void AddEvent(string name) => Keep(name, null);

        public void Event(string name) => Keep(name, null);

        public void AddLogEvent(string name) => Keep(name, null);

        public void AddLogEvent(object log) => AddLogEvent(log.ToString());

        public void LogEvent(string name, params Tuple<string, object>[] parameters)
        {
            Keep(name, parameters.ToDictionary(x => x.Item1, x => x.Item2));
        }

        public void TrackEvent(string name, Dictionary<string, string> parameters)
        {
            Keep(name, parameters.ToDictionary(x => x.Key, x => (object)x.Value));
        }

        public void TrackEvent(string name, string parameter, object value)
        {
            Keep(name, new Dictionary<string, object> { { parameter, value } });
        }

        public void SendEvent(string name, Dictionary<string, object> parameters)
        {
            Keep(name, new Dictionary<string, object>(parameters));
        }

        public void SendNoInternet() => Keep("no_internet", null);

        public void SendEvent(AnalyticsFields fields) => Keep(fields.Event, null);

        public void SendFinishedVideo(string place)
        {
            Keep("finished_video", new Dictionary<string, object> { { "place", place } });
        }

        public void SendBuyPayment(int cost)
        {
            Keep("buy_payment", new Dictionary<string, object> { { "cost", cost } });
        }

        /// <summary>
        /// Counts one more of an event; By names what it was counted for.
        /// </summary>
        public Counter Inc(string name) => new Counter(this, name);

        public class Counter
        {
            private readonly AnalyticsManager _analytics;
            private readonly string _event;

            public Counter(AnalyticsManager analytics, string name)
            {
                _analytics = analytics;
                _event = name;
            }

            public void By(string name) => _analytics.TrackEvent(_event, "name", name);
        }

        private void Keep(string name, Dictionary<string, object> parameters)
        {
            parameters ??= new Dictionary<string, object>();
            Events.Add(new KeyValuePair<string, Dictionary<string, object>>(name, parameters));
            Debug.Log("Analytics: " + name + (parameters.Count == 0 ? "" : " " + string.Join(", ", parameters.Select(x => x.Key + "=" + x.Value))));
        }

        /// <summary>
        /// A prize given, and where.
        /// </summary>
        public void PrizeTrack(string uid, string placement) =>
            Keep("prize", new Dictionary<string, object> { { "uid", uid }, { "placement", placement } });

        /// <summary>
        /// An event with one parameter, kept for both of the game's analytics.
        /// </summary>
        public void SendBothWithParam(string name, Parameter parameter) => TrackEvent(name, parameter.Name, parameter.Value);

        /// <summary>
        /// The names of the events (the made things collected).
        /// </summary>
        public readonly EventNames AnalyticsEvents = new EventNames();

        public class EventNames
        {
            public readonly string ResultCollect = "result_collect";
        }

        /// <summary>
        /// A monster killed: its name, its definition's level and its own.
        /// </summary>
        public void LogMonsterKilled(string name, int level, int monsterLevel) =>
            Keep("monster_killed", new Dictionary<string, object> { { "name", name }, { "level", level }, { "monster_level", monsterLevel } });

        /// <summary>
        /// Whether a kill's experience shares the enemy's score damage with the player (1 shares).
        /// </summary>
        public int AmountShareExp { get; set; }

        public void Event(DefaultNamespace.AnalyticsEvent analyticsEvent) => SendEvent(analyticsEvent.Name, analyticsEvent.Parameters);
    }
}
