using UnityEngine;

namespace Survival.GlobalMap.MapView.MapGenerator
{
    /// <summary>
    /// Shows on the map when the resources of islands come back.
    /// </summary>
    public class DestroyTimesView : MonoBehaviour
    {
    }
}
