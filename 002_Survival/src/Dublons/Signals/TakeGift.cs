using Survival.Signals;

namespace Dublons.Signals
{
    /// <summary>
    /// Fired when a gift of dublons is to be taken back.
    /// </summary>
    public class TakeGift : Signal
    {
    }
}
