using UnityEngine;

namespace Survival.Widgets
{
    /// <summary>
    /// A result slot of the bonfire.
    /// </summary>
    public class UIBonfireResultSlot : MonoBehaviour
    {
    }
}
