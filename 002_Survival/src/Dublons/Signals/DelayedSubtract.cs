using Survival.Signals;

namespace Dublons.Signals
{
    /// <summary>
    /// Takes a number of dublons once the purchase they pay for is confirmed.
    /// </summary>
    public class DelayedSubtract : Signal<int>
    {
    }
}
