using Survival.Signals;

namespace DefaultNamespace
{
    /// <summary>
    /// Events any part of the game may listen to without an injection.
    /// </summary>
    public static class GameEvents
    {
        public static readonly GameEvent GardenBedGenerationStarted = new GameEvent();

        public class GameEvent : Signal
        {
            public void CallEvent() => Invoke();
        }
    }
}
