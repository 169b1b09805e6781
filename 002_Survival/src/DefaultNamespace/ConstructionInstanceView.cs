using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// The view of a placed construction.
    /// </summary>
    public class ConstructionInstanceView : MonoBehaviour
    {
    }
}
