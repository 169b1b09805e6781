using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Marks an object the location generator put on a location.
    /// </summary>
    public class GeneratedObject : MonoBehaviour
    {
    }
}
