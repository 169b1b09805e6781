using UnityEngine;

namespace Markers.WinkSystem.View
{
    /// <summary>
    /// Marks a furnace the player can walk up to.
    /// </summary>
    public class InteractiveFurnaceComponent : MonoBehaviour
    {
    }
}
