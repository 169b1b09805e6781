using Survival.GlobalMap.Data;
using Survival.Signals;

namespace Survival.GlobalMap.Pathway.Data
{
    /// <summary>
    /// An owner's path is done at this point.
    /// </summary>
    public class PathDone : Signal<PathOwner, MapPoint>
    {
        /// <summary>
        /// A journey's progress (0 to 1) at its current point: at 1 it is done there.
        /// </summary>
        public void Dispatch(PathOwner owner, UnityEngine.Vector3 point, double progress)
        {
            if (progress >= 1)
                Dispatch(owner, new MapPoint((int)point.x, (int)point.z));
        }
    }
}
