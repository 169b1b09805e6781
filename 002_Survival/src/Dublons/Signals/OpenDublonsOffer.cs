using Survival.Signals;

namespace Dublons.Signals
{
    /// <summary>
    /// Asks for a dublons offer when the player is short: the amount and where it was asked.
    /// </summary>
    public class OpenDublonsOffer : Signal<int, string>
    {
    }
}
