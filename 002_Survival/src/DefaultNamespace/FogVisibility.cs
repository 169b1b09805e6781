using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Shows a building's fog only when it is seen.
    /// </summary>
    public class FogVisibility : MonoBehaviour
    {
    }
}
