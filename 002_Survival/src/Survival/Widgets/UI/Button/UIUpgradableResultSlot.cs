using UnityEngine;

namespace Survival.Widgets.UI.Button
{
    /// <summary>
    /// A result slot of an upgradable station's panel.
    /// </summary>
    public class UIUpgradableResultSlot : MonoBehaviour
    {
    }
}
