using Survival.GlobalMap.Data;
using Survival.Signals;

namespace Survival.GlobalMap.Pathway.Data
{
    /// <summary>
    /// Creates a path for an owner between two points, sped up or not.
    /// </summary>
    public class CreatePath : Signal<PathOwner, MapPoint, MapPoint, bool>
    {
    }
}
