using Survival.Islands.Data;

namespace Survival.Signals
{
    /// <summary>
    /// The player swam to (true) or left (false) the island with this index.
    /// </summary>
    public class PlayerOnIsland : Signal<bool, Index>
    {
        public void Unsubscribe(bool swim, System.Action<bool, Index> listener) => SelfUnsubscribe(listener);

        /// <summary>
        /// The island the player came to last.
        /// </summary>
        public Index Value { get; private set; }

        public PlayerOnIsland() => Listen((onIsland, index) => Value = index);
    }
}
