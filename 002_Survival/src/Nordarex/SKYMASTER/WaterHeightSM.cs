using UnityEngine;

namespace Nordarex.SKYMASTER
{
    /// <summary>
    /// Keeps objects at the height of the water surface.
    /// </summary>
    public class WaterHeightSM : MonoBehaviour
    {
    }
}
