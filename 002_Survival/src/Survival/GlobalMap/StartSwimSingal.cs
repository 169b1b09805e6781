using Survival.Signals;

namespace Survival.GlobalMap
{
    /// <summary>
    /// The player started to swim on the global map.
    /// </summary>
    public class StartSwimSingal : Signal
    {
    }
}
