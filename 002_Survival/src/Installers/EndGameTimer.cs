using Survival.Signals;

namespace Installers
{
    /// <summary>
    /// A game timer with this id ended; the flag is the timer's NotSavedTimer.
    /// </summary>
    public class EndGameTimer : Signal<int, bool>
    {
    }
}
