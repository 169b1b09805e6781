using Survival.Signals;

namespace Construct.Replace.Signals
{
    /// <summary>
    /// Upgrades the selected building.
    /// </summary>
    public class Upgrade : Signal
    {
    }
}
