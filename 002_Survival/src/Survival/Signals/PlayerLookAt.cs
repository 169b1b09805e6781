using UnityEngine;

namespace Survival.Signals
{
    /// <summary>
    /// Turns the player's view to a point for the given time.
    /// </summary>
    public class PlayerLookAt : Signal<Vector3, float>
    {
        /// <summary>
        /// Turns the view to the point at once.
        /// </summary>
        public void LookAtCreateVector(Vector3 point) => Invoke(point, 0f);
    }
}
