using UnityEngine;

namespace Survival.Windows.Panels
{
    /// <summary>
    /// The alert mark on a button (the regular IAPs panel takes it off its buttons).
    /// </summary>
    public class ButtonAlert : MonoBehaviour
    {
    }
}
