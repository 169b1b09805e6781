using UnityEngine;

namespace Survival.Views.Panels
{
    /// <summary>
    /// A status bar of the HUD (health, hunger, thirst).
    /// </summary>
    public class UIHudStatusBar : MonoBehaviour
    {
    }
}
