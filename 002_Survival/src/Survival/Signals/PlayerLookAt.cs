using UnityEngine;

namespace Survival.Signals
{
    /// <summary>
    /// Turns the player's view to a point for the given time.
    /// </summary>
    public class PlayerLookAt : Signal<Vector3, float>
    {
    }
}
