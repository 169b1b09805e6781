using UnityEngine;

namespace UI
{
    /// <summary>
    /// A map scene window prefab: MapInstaller resolves it from a parent context and binds a new copy of it.
    /// </summary>
    public class Trofy : MonoBehaviour
    {
    }
}
