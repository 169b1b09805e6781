using Survival.GlobalMap.Data;
using Survival.Signals;

namespace Survival.GlobalMap.Pathway.Data
{
    /// <summary>
    /// A path was created for an owner, from this point.
    /// </summary>
    public class PathCreated : Signal<PathOwner, MapPoint>
    {
    }
}
