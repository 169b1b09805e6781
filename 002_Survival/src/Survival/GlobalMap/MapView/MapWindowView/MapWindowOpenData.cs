using System.Collections.Generic;
using UnityEngine;

namespace Survival.GlobalMap.MapView.MapWindowView
{
    /// <summary>
    /// What the map window opens on: the places of the islands it shows.
    /// </summary>
    public class MapWindowOpenData
    {
        public List<Transform> Settings;
    }
}
