using Acme.Gui.Controllers;
using Survival.Drag.OpenCellWindow;
using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
    /// <summary>
    /// The shop's buttons in the scene: the shop and upgrade station's screens open through it.
    /// </summary>
    public class ShopButtonsController : MonoBehaviour
    {
        public static ShopButtonsController Instance { get; private set; }

        [Inject] private WindowsController _windows;

        private void Awake() => Instance = this;

        private void OnDestroy()
        {
            if (Instance == this)
                Instance = null;
        }

        public ShopButtonsController ShopAndUpgradeStation => this;

        public ShopButtonsController ScreenHandler => this;

        /// <summary>
        /// Opens the screen of the parameters.
        /// </summary>
        public void Open(ShopAndUpgradeParams parameters) => _windows.Open(parameters.ScreenName);
    }

    /// <summary>
    /// The command the inventory popup runs once its video was watched.
    /// </summary>
    public static class AdvertiseShowVideoInventory
    {
        public static System.Action ONCommandPopup;
    }
}
