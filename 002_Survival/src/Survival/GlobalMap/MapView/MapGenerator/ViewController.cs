using UnityEngine;

namespace Survival.GlobalMap.MapView.MapGenerator
{
    /// <summary>
    /// Controls the view of the global map.
    /// </summary>
    public class ViewController : MonoBehaviour
    {
    }
}
