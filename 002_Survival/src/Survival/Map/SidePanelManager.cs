using UnityEngine;
using UnityEngine.UI;

namespace Survival.Map
{
    /// <summary>
    /// The side panel the main screen's info panels share: Show sets what it holds, Refresh puts
    /// that on the panel (also while the panel is hidden, so it is current when it shows).
    /// </summary>
    public class SidePanelManager : MonoBehaviour
    {
        [SerializeField] private Text _text;

        private SidePanelType _type;
        private string _message;

        public void Show(SidePanelType type, string message)
        {
            _type = type;
            _message = message;
        }

        public void Refresh()
        {
            if (_type == SidePanelType.Text)
                _text.text = _message;
        }

        /// <summary>
        /// The panels it holds (money, market, new buildings, reserve, bulk), each shown when the main screen shows it.
        /// </summary>
        public Part MoneyManager, MarketManager, NewBuildingPanel, ReservePanelManager, BulkPanel;

        /// <summary>
        /// Whether the panel takes touches now.
        /// </summary>
        public bool IsAvailable { get; private set; } = true;

        public void SlideToActive() => gameObject.SetActive(true);

        public void SwitchAvailability() => IsAvailable = true;

        public void SwitchUnAvailability() => IsAvailable = false;

        public class Part : MonoBehaviour
        {
            public void ShowWindow() => gameObject.SetActive(true);

            public void ShowMoney() => ShowWindow();

            public void WindowShow() => ShowWindow();
        }

        [SerializeField] private GameObject _zoomOutButton;

        public void SetActiveZoomOutButton(bool active) => _zoomOutButton.SetActive(active);

        /// <summary>
        /// Forgets what the panel holds as the map goes.
        /// </summary>
        public void Dispose() => Show(default, null);
    }
}
