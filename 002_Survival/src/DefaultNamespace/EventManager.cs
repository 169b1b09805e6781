using System;

namespace DefaultNamespace
{
    /// <summary>
    /// What a game event tells of: a process has ended, a process timer has changed.
    /// </summary>
    public enum GameEventType
    {
        QuitProcess,
        UpdateTimer
    }

    /// <summary>
    /// An event of the game: its type and its values (an object with named members).
    /// </summary>
    public class GameEvent
    {
        public readonly GameEventType Type;
        public readonly object Args;

        public GameEvent(GameEventType type, object args)
        {
            Type = type;
            Args = args;
        }
    }

    /// <summary>
    /// Game events any part of the game may listen to without an injection.
    /// </summary>
    public static class EventManager
    {
        public static event Action<GameEvent> OnEvent;

        public static void Event(GameEvent gameEvent) => OnEvent?.Invoke(gameEvent);
    }
}
