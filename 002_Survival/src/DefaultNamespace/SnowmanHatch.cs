using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// The hatch of a snowman building.
    /// </summary>
    public class SnowmanHatch : MonoBehaviour
    {
    }
}
