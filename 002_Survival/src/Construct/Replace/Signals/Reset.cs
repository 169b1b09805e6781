using Survival.Signals;

namespace Construct.Replace.Signals
{
    /// <summary>
    /// Leaves replace mode.
    /// </summary>
    public class Reset : Signal
    {
    }
}
