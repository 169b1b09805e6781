using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Shows a snowman's item only when it is seen.
    /// </summary>
    public class SnowmanItemVisible : MonoBehaviour
    {
    }
}
