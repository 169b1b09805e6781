using UnityEngine;

namespace Survival.Widgets
{
    /// <summary>
    /// A quest button of the HUD.
    /// </summary>
    public class UIQuestButton : MonoBehaviour
    {
    }
}
