using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Shows the snow village only when it is seen.
    /// </summary>
    public class SnowVillageVisibility : MonoBehaviour
    {
    }
}
