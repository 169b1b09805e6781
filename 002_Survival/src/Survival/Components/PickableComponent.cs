using UnityEngine;

namespace Survival.Components
{
    /// <summary>
    /// The scene side of something the player can pick up.
    /// </summary>
    public class PickableComponent : MonoBehaviour
    {
    }
}
