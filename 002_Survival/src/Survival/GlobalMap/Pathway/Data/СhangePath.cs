using Survival.Signals;
using UnityEngine;

namespace Survival.GlobalMap.Pathway.Data
{
    /// <summary>
    /// An owner's path was changed: its new point and the ticks left to the finish (as MapSpeedUp.ChangePath takes them).
    /// </summary>
    public class СhangePath : Signal<PathOwner, Vector3, long>
    {
    }
}
