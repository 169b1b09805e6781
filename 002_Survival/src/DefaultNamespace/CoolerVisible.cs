using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Shows a cooler only when it is seen.
    /// </summary>
    public class CoolerVisible : MonoBehaviour
    {
    }
}
