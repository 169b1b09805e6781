using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Shows a building's sprites only when they are seen.
    /// </summary>
    public class SpriteRenderVisible : MonoBehaviour
    {
    }
}
