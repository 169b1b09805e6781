using UnityEngine;

namespace Survival.Widgets
{
    /// <summary>
    /// A slot of the bonfire's progress.
    /// </summary>
    public class UIBonfireProgressSlot : MonoBehaviour
    {
    }
}
