using UnityEngine;

namespace Survival.Islands.View.Windows.MapWindows
{
    /// <summary>
    /// The window's sail timer: how many seconds of the trip pass in each second shown.
    /// </summary>
    public class TimerIsland : MonoBehaviour
    {
        public int SpeedTime = 1;
    }
}
