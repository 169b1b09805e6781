/*
 * Binds the HUD status bar to the status signals, the window-opening actions, the global map
 * starter and the processes manager's refresh callback. Zenject calls Initialize, which subscribes
 * everything through Listen; Unlisten removes the same handlers and passes null to ListenRefresh
 * to drop the progress callback.
 */
using Survival.Controllers;
using Survival.GlobalMap.Data;
using Survival.Signals;
using Survival.Views.Panels;

namespace Survival.Windows.Panels
{
    /// <summary>
    /// Drives the HUD status bar: cooking progress, the visibility of the main buttons, and the
    /// shortcuts to the inventory, controls, sandbox and settings windows and the global map.
    /// </summary>
    public class StatusManager : Zenject.IInitializable
    {
        private readonly UIHudStatusBar _view;
        private readonly StatusSignals _status;
        private readonly OpenWindow _openWindow;
        private readonly ProcessesManager _processesManager;
        private readonly Other.MapComplexStarter _map;

        /// <summary>
        /// Hides the progress button when max is 0 and writes the counter as "current/max", so 2
        /// and 5 give "2/5".
        /// </summary>
        private void OnProcessesRefresh(int current, int max)
        {
            _view.ProgressButton.gameObject.SetActive(max > 0);
            _view.ProgressScrollBar.IncCounter(current);
            _view.ProgressText.text = current + "/" + max;
        }

        /// <summary>
        /// Main buttons appear only once the tutorial is done; the opened chest shows in the
        /// opposite case.
        /// </summary>
        private void OnTutorDone(bool isTutorialDone)
        {
            _view.HeadButton.gameObject.SetActive(isTutorialDone);
            _view.BackpackButton.gameObject.SetActive(isTutorialDone);
            _view.GlobalMap.gameObject.SetActive(isTutorialDone);
            _view.ClosedChest.gameObject.SetActive(isTutorialDone);
            _view.OpenedChest.gameObject.SetActive(isTutorialDone == false);
        }

        /// <summary>
        /// An open window hides the head and backpack buttons and the global map and shows the
        /// opened chest; a closed one reverses each.
        /// </summary>
        private void ShowButtons(string name, bool isOpen)
        {
            if (isOpen == false)
            {
                _view.HeadButton.gameObject.SetActive(true);
                _view.BackpackButton.gameObject.SetActive(true);
            }
            else
            {
                _view.HeadButton.gameObject.SetActive(false);
                _view.BackpackButton.gameObject.SetActive(false);
            }

            _view.ClosedChest.gameObject.SetActive(isOpen == false);
            _view.OpenedChest.gameObject.SetActive(isOpen);
            _view.GlobalMap.gameObject.SetActive(isOpen == false);
        }

        private void ChangePlayerPosition(PositionType positionType)
        {
        }

        public void Listen()
        {
            _status.Refresh += _view.BarValueChanged;
            _status.Tint += _view.Tint;
            _view.InventoryButton.onClick.AddListener(_openWindow.Inventory);
            _view.ControlsButton.onClick.AddListener(_openWindow.Controls);
            _view.SandboxButton.onClick.AddListener(_openWindow.Sandbox);
            _view.PreferencesButton.onClick.AddListener(_openWindow.Preferences);
            _view.GlobalMap.onClick.AddListener(_map.Show);
            // Process count updates reach OnProcessesRefresh through this registration.
            _processesManager.ListenRefresh(OnProcessesRefresh);
        }

        public void Unlisten()
        {
            _status.Refresh -= _view.BarValueChanged;
            _status.Tint -= _view.Tint;
            _view.InventoryButton.onClick.RemoveListener(_openWindow.Inventory);
            _view.ControlsButton.onClick.RemoveListener(_openWindow.Controls);
            _view.SandboxButton.onClick.RemoveListener(_openWindow.Sandbox);
            _view.PreferencesButton.onClick.RemoveListener(_openWindow.Preferences);
            _view.GlobalMap.onClick.RemoveListener(_map.Show);
            _processesManager.ListenRefresh(null);
        }

        /// <summary>
        /// Subscriptions start as soon as the container initializes the manager.
        /// </summary>
        public void Initialize() => Listen();
    }
}
