using Survival.Signals;

namespace Construct.Replace.Signals
{
    /// <summary>
    /// A building was crafted.
    /// </summary>
    public class CraftBuilding : Signal
    {
    }
}
