using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Raises the light around a building.
    /// </summary>
    public class IncreasedLight : MonoBehaviour
    {
    }
}
