using UnityEngine;

namespace Survival.GlobalMap.MapView.MapGenerator
{
    /// <summary>
    /// The player's place on the mini map.
    /// </summary>
    public class PlayerView : MonoBehaviour
    {
    }
}
