/*
 * A process-wide publish/subscribe hub keyed by EventStream. Listen appends a listener to the
 * stream's list, creating the list on first use, and Unlisten removes one. Invoke calls every
 * listener of the stream with an untyped argument that each listener must cast itself.
 */
using System;
using System.Collections.Generic;

namespace Survival
{
    /// <summary>
    /// The game-wide events by stream, each with its argument.
    /// </summary>
    public enum EventStream
    {
        TriggerBaitActivateEvent,
        DayState
    }

    public class EventBus
    {
        public static EventBus Instance { get; } = new EventBus();

        private readonly Dictionary<EventStream, List<Action<object>>> _listeners = new Dictionary<EventStream, List<Action<object>>>();

        public void Listen(EventStream stream, Action<object> listener)
        {
            if (!_listeners.TryGetValue(stream, out var list))
                _listeners[stream] = list = new List<Action<object>>();
            // Duplicates are kept: a listener added twice is called twice per Invoke and needs two
            // Unlisten calls.
            list.Add(listener);
        }

        public void Unlisten(EventStream stream, Action<object> listener)
        {
            if (_listeners.TryGetValue(stream, out var list))
                list.Remove(listener);
        }

        public void Invoke(EventStream stream, object argument)
        {
            // Looping over a copy lets listeners listen or unlisten during the call. Listeners
            // added now are first called on the next Invoke, and an exception from one listener
            // stops the rest.
            if (_listeners.TryGetValue(stream, out var list))
                foreach (var listener in list.ToArray())
                    listener(argument);
        }
    }
}
