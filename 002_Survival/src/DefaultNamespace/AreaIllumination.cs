using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Lights the area around a building.
    /// </summary>
    public class AreaIllumination : MonoBehaviour
    {
    }
}
