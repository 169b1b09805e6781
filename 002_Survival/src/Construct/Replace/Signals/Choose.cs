using Survival.Signals;

namespace Construct.Replace.Signals
{
    /// <summary>
    /// The player chose (true) or let go (false) an object to move.
    /// </summary>
    public class Choose : Signal<bool>
    {
    }
}
