using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Turns a part of a building at random.
    /// </summary>
    public class RotateRandomly : MonoBehaviour
    {
    }
}
