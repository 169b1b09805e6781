using Survival.Signals;

namespace Dublons.Signals
{
    /// <summary>
    /// The player got dublons: the operation tells how many.
    /// </summary>
    public class Getted : Signal<DublonOperation>
    {
    }
}
