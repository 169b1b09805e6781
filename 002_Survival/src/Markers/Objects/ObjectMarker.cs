using UnityEngine;

namespace Markers.Objects
{
    /// <summary>
    /// The marker of a scene object: the name of its marker (its icon) and its category.
    /// </summary>
    public class ObjectMarker : MonoBehaviour
    {
        public string MarkerName;
        public string Category;
    }
}
