using UnityEngine;

namespace DefaultNamespace.JIK
{
    /// <summary>
    /// The shark's joint system; only added to it.
    /// </summary>
    public class JIKSystem : MonoBehaviour
    {
    }
}
