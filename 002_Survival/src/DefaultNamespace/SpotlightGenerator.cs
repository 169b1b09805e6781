using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Lights a building's spotlights.
    /// </summary>
    public class SpotlightGenerator : MonoBehaviour
    {
    }
}
