using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Keeps a bed object when it would be despawned; switched on instead of destroying it.
    /// </summary>
    public class ExceptDespawn : MonoBehaviour
    {
    }
}
