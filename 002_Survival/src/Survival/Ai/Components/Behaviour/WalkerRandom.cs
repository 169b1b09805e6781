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
    }
}
