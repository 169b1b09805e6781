using Survival.Signals;

namespace RateUs
{
    /// <summary>
    /// Asks the player to rate the game.
    /// </summary>
    public class RateUsShow : Signal
    {
    }
}
