using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Settings of a camera that a building carries.
    /// </summary>
    public class CamSettings : MonoBehaviour
    {
    }
}
