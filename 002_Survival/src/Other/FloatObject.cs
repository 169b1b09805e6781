using UnityEngine;

namespace Other
{
    /// <summary>
    /// The purchase popup's floating object: MapInstaller resolves it from a parent context and binds a new copy of it.
    /// </summary>
    public class FloatObject : MonoBehaviour
    {
    }
}
