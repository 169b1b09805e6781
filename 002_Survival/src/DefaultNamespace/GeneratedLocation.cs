using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Marks a generated location with its uid.
    /// </summary>
    public class GeneratedLocation : MonoBehaviour
    {
        public string UIDLocation;
    }
}
