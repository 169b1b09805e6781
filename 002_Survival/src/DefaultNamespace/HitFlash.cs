using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Flashes a building when it is hit.
    /// </summary>
    public class HitFlash : MonoBehaviour
    {
    }
}
