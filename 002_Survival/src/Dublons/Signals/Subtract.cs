using Survival.Signals;

namespace Dublons.Signals
{
    /// <summary>
    /// Takes a number of dublons from the player.
    /// </summary>
    public class Subtract : Signal<int>
    {
    }
}
