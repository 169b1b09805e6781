using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// What a building shows about itself.
    /// </summary>
    public class Info : MonoBehaviour
    {
    }
}
