using Survival.Signals;

namespace Construct.Replace.Signals
{
    /// <summary>
    /// Rotates the building being replaced.
    /// </summary>
    public class Rotate : Signal
    {
    }
}
