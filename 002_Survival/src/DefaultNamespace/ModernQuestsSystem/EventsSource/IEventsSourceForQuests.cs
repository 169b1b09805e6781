/*
 * Quests register a callback here that takes an event's string and int values.
 */
using System;

namespace DefaultNamespace.ModernQuestsSystem.EventsSource
{
    public interface IEventsSourceForQuests
    {
        public void ListenOnEvents(Action<string, int> onEvent);
    }
}
