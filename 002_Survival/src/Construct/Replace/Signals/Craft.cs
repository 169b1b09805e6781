using Survival.Signals;

namespace Construct.Replace.Signals
{
    /// <summary>
    /// Opens the craft of the selected building.
    /// </summary>
    public class Craft : Signal
    {
    }
}
