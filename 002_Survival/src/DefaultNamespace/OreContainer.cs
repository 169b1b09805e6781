using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Ore kept in a building.
    /// </summary>
    public class OreContainer : MonoBehaviour
    {
    }
}
