using Acme.Gui.Abstractions;
using Survival.Widgets.UI;
using UnityEngine;

namespace Survival.Windows.Panels
{
    /// <summary>
    /// The damage panel of the HUD: a hit flashes its overlay, which then fades back.
    /// </summary>
    public class UIHudDamagePanel : AbstractPanel
    {
        [SerializeField] private UIAlphaDecaying _overlay;

        public void OnDamage()
        {
            _overlay.Act(1f);
        }
    }
}
