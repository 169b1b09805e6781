using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// The camera view of a chest building.
    /// </summary>
    public class CamChest : MonoBehaviour
    {
    }
}
