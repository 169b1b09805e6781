using DefaultNamespace.Exp;

namespace Survival.Signals
{
    /// <summary>
    /// Adds the experience of one kind to the player.
    /// </summary>
    public class AddExperience : Signal<ExpType>
    {
    }
}
