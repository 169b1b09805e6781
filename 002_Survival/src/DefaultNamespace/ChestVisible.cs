using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Shows a chest only when it is seen.
    /// </summary>
    public class ChestVisible : MonoBehaviour
    {
    }
}
