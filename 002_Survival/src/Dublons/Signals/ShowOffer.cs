using Survival.Signals;

namespace Dublons.Signals
{
    /// <summary>
    /// Shows the dublons offer.
    /// </summary>
    public class ShowOffer : Signal
    {
    }
}
