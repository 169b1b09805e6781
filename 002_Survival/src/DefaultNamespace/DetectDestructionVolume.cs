using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Finds what a building's destruction reaches.
    /// </summary>
    public class DetectDestructionVolume : MonoBehaviour
    {
    }
}
