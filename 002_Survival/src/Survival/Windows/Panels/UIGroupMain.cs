using UnityEngine;

namespace Survival.Windows.Panels
{
    /// <summary>
    /// The main UI group of the scene: the object the market's popups are put under.
    /// </summary>
    public class UIGroupMain : MonoBehaviour
    {
        public GameObject MarketPopupManager;
    }
}
