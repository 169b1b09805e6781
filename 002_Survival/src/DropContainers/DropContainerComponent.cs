using UnityEngine;

namespace DropContainers
{
    /// <summary>
    /// The scene side of a drop container (a chest, a box, a bag left by an enemy).
    /// </summary>
    public class DropContainerComponent : MonoBehaviour
    {
    }
}
