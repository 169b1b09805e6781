using Survival.Signals;

namespace Dublons.Signals
{
    /// <summary>
    /// The player's dublon count changed; carries the old and the new count.
    /// </summary>
    public class DublonsRefresh : Signal<int, int>
    {
    }
}
