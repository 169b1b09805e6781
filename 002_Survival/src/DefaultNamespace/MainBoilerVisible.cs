using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Shows the main boiler only when it is seen.
    /// </summary>
    public class MainBoilerVisible : MonoBehaviour
    {
    }
}
