using UnityEngine;

namespace Survival.Scales.DataBase
{
    /// <summary>
    /// The condition row a station's recipe shows, under the panel it is shown in.
    /// </summary>
    public class WindowCondition : WindowView
    {
        public readonly Transform Parent;

        public WindowCondition(Transform parent)
        {
            Parent = parent;
        }
    }
}
