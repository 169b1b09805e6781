using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Marks the head point of a construction.
    /// </summary>
    public class ObjectPointOnConstruction : MonoBehaviour
    {
    }
}
