using UnityEngine;

namespace Survival.GlobalMap.MapView.MapGenerator
{
    /// <summary>
    /// Something that moves on the global map (the player, a ship).
    /// </summary>
    public class MovableMapThing : MonoBehaviour
    {
    }
}
