using UnityEngine;

namespace Markers.WinkSystem
{
    /// <summary>
    /// Marks a skinned mesh whose renderer a highlight subscribes to apart.
    /// </summary>
    public class MarkerSkinMesh : MonoBehaviour
    {
    }
}
