using UnityEngine;

namespace Survival.Controllers
{
    /// <summary>
    /// An item floating on the water.
    /// </summary>
    public class FloatingItemComponent : MonoBehaviour
    {
    }
}
