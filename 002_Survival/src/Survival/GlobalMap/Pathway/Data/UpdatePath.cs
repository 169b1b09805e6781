using Survival.Signals;

namespace Survival.GlobalMap.Pathway.Data
{
    /// <summary>
    /// An owner's path changed.
    /// </summary>
    public class UpdatePath : Signal<PathOwner>
    {
    }
}
