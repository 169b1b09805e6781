using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// A building's lamp light.
    /// </summary>
    public class IlluminationLight : MonoBehaviour
    {
    }
}
