/*
 * Forwards statistics signals to one quest callback; a new ListenOnEvents call overwrites it, and
 * signals before any registration go nowhere.
 */
using System;
using Statistics.Signals;
using Zenject;

namespace DefaultNamespace.ModernQuestsSystem.EventsSource
{
	public class StatisticsEventsSourceForQuests : IEventsSourceForQuests, IInitializable, IDisposable
	{
		private readonly StatisticsHappened _statisticsHappened;
		private Action<string, int> _onEvent;
		
		public void ListenOnEvents(Action<string, int> onEvent)
		{
			_onEvent = onEvent;
		}

		public void Initialize()
		{
			// Subscribes on container initialization; Dispose removes the same handler.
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
