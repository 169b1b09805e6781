using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Lets a damaged building be repaired.
    /// </summary>
    public class RepairBuilding : MonoBehaviour
    {
    }
}
