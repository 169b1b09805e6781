using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// The area where a building charges what stands in it.
    /// </summary>
    public class ChargingArea : MonoBehaviour
    {
    }
}
