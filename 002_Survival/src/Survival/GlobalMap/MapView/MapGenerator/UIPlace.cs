using UnityEngine;

namespace Survival.GlobalMap.MapView.MapGenerator
{
    /// <summary>
    /// An island on the mini map: its place on the map's rect.
    /// </summary>
    public class UIPlace : MonoBehaviour
    {
        public RectTransform _map;
    }
}
