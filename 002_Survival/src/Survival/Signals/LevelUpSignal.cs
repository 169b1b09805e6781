using System;

namespace Survival.Signals
{
    /// <summary>
    /// The player reached a new level; carries the level.
    /// </summary>
    public class LevelUpSignal : Signal<int>
    {
        public void Remove(Action<int> listener) => Unlisten(listener);
    }
}
