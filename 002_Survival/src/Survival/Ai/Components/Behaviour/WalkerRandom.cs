using UnityEngine;

namespace Survival.Ai.Components.Behaviour
{
    /// <summary>
    /// Walks an enemy between random points.
    /// </summary>
    public class WalkerRandom : MonoBehaviour
    {
        /// <summary>
        /// The point the walk ends at.
        /// </summary>
        public Vector3 EndPosition { get; set; }

        public bool Active { set => enabled = value; }

        /// <summary>
        /// Ends the walk where the walker stands.
        /// </summary>
        public void Stop() => EndPosition = transform.position;

        public void Destroy() => Destroy(this);
    }
}
