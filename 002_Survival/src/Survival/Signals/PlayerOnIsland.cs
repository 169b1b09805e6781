using Survival.Islands.Data;

namespace Survival.Signals
{
    /// <summary>
    /// The player swam to (true) or left (false) the island with this index.
    /// </summary>
    public class PlayerOnIsland : Signal<bool, Index>
    {
        public void Unsubscribe(bool swim, System.Action<bool, Index> listener) => SelfUnsubscribe(listener);
    }
}
