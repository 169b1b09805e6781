/*
 * Forwards each download event to the AnalyticsManager as one named event that carries a single
 * name-value pair.
 */
using System;
using Acme.Analytics;

namespace AssetBundleLoader.Analytics
{
	public class DownloadEventsManager : BaseDownloadEventsManager
	{
		public DownloadEventsManager(AnalyticsManager analytics)
		{
			this._analytics = analytics;
		}

		protected override void SendEvent(string @event, string param, string value = "")
		{
			// The base class always passes an empty value, so the percent or reason string becomes
			// the pair's name and its value is empty.
			this._analytics.LogEvent(@event, new Tuple<string, object>(param, value));
		}

		private readonly AnalyticsManager _analytics;
	}
}
