using UnityEngine;

namespace Survival.Components
{
    /// <summary>
    /// The scene side of something the player can pick up.
    /// </summary>
    public class PickableComponent : MonoBehaviour
    {
        /// <summary>
        /// The uid of what it gives, and how the compass shows it.
        /// </summary>
        public string ResourceLink;
        public float CompassOffset;
        public Markers.Models.Marker.Type CompassType;

        /// <summary>
        /// Run when the pickable is destroyed.
        /// </summary>
        public System.Action DestroyEvent;

        private void OnDestroy()
        {
            DestroyEvent?.Invoke();
        }
    }
}
