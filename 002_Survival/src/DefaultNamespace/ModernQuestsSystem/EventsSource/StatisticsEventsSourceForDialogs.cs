/*
 * Relays statistics signals to the single dialog callback: registering again replaces it, signals
 * arriving before registration are dropped, and Dispose unsubscribes.
 */
using System;
using Statistics.Signals;
using Zenject;

namespace DefaultNamespace.ModernQuestsSystem.EventsSource
{
	public class StatisticsEventsSourceForDialogs : IEventsSourceForDialogs, IInitializable, IDisposable
	{
		
		private readonly StatisticsHappened _statisticsHappened;
		private Action<string, int> _onEvent;
		
		public void ListenOnEvents(Action<string, int> onEvent)
		{
			_onEvent = onEvent;
		}

		public void Initialize()
		{
			// The null check skips subscribing when the signal field is null.
			_statisticsHappened?.AfterListener(OnStatistics);
		}

		private void OnStatistics(string name, int count)
		{
			_onEvent?.Invoke(name, count);
		}

		public void Dispose()
		{
			_statisticsHappened?.ClearListener(OnStatistics);
		}
	}
}
