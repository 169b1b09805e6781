using Survival.Signals;

namespace Dublons.Signals
{
    /// <summary>
    /// Gives the player a number of dublons.
    /// </summary>
    public class Add : Signal<int>
    {
    }
}
