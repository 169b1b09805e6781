using Survival.GlobalMap.MapView;
using UnityEngine;

namespace Survival.GlobalMap.Data
{
    /// <summary>
    /// Keeps the islands of the global map and their managers.
    /// </summary>
    public class IslandsSystem : ScriptableObject, IControlWindow
    {
    }
}
