using Survival.GlobalMap.Data;
using Survival.Signals;

namespace Survival.GlobalMap.Pathway.Data
{
    /// <summary>
    /// An owner's path is done at this point.
    /// </summary>
    public class PathDone : Signal<PathOwner, MapPoint>
    {
    }
}
