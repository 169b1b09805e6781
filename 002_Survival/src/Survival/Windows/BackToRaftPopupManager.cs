/*
 * Runs the popup that asks whether to leave the current island. Show records a button-click
 * statistic and shows the boss marker only when the island generator has no current spawning
 * object. The back button just closes the popup, and the play button sends the player home and
 * then closes it. The return-to-raft button logs an analytics event, closes the island's spawning
 * object with OnReturn as its callback, refreshes the tree and shows the HUD controls. Every close
 * reloads interstitial ads and dispatches the back signal with the window Name.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Statistics.Signals;
using Survival.Helpers;
using Survival.Views.UIView;
using UniRx;
using Acme.Gui.Signals;
using Acme.Gui.Controllers;
using InteractableInterface.Signals;
using Survival.GlobalMap;
using Survival.Islands;
using Survival.Signals;
using Survival.Windows.Panels;

namespace Survival.Windows
{
    public class BackToRaftPopupManager : AbstractWindowManager,
        IPopUp
    {
        private readonly UIBackToRaftPopup _view;
        private readonly OnBack _onBack;
        private readonly StatisticsAdd _statisticsAdd;
        private readonly IslandsGenerator _islandsGenerator;
        private readonly SpawingObjectsManagerForIsland _spawing;
        private readonly UpdateInterfaceTree _updateTree;
        private readonly InterstitialController _interstitialController;
        private readonly Adrvertise.AnalyticsRaft _analyticsRaft;
        private readonly PlayerOnIsland _playerOnIsland;
        private readonly PlayerPositionManager _playerPositionManager;
        private readonly HudControlsManager _hudControlsManager;
        private readonly WindowsController _windowsController;

        public override void Listen()
        {
            _view.BackButton.onClick.AddListener(OnClose);
            _view.ReturnToRaftButton.onClick.AddListener(OnBackToRaft);
            _view.PlayButton.onClick.AddListener(OnReturn);
        }

        private void OnClose()
        {
            _interstitialController.ReloadAds();
            _onBack.Dispatch(Name);
        }

        public override void Show()
        {
            // Recorded before base.Show, so every showing of the popup counts one
            // GoToHomeButtonClick.
            _statisticsAdd.Dispatch(
                StatisticsType.ButtonClick,
                1,
                BaseStatisticsUid.GoToHomeButtonClick
            );

            _view.BossType.SetActive(_islandsGenerator.CurrentSpawing == null);
            base.Show();
        }

        /// <summary>
        /// Закрытие текущего острова.
        /// </summary>
        private void OnBackToRaft()
        {
            // The event carries a single value, the title of the island the player is on.
            _analyticsRaft.SendEvent(
                AnalyticsController.Event.ClosedIsland,
                new []
                {
                    _playerOnIsland.Value.Title
                }
            );
            // OnReturn is handed over as a callback rather than called here, so going home and
            // closing the popup happen when CloseCurrentSpawningObject invokes it.
            _islandsGenerator.CloseCurrentSpawningObject(OnReturn);
            _updateTree.Dispatch();
            _spawing.OnReward = null;
            _hudControlsManager.Show();
            
        }

        private void OnReturn()
        {
            // Moves the player home before the popup closes. It runs both from the play button and
            // as the island-close callback.
            _playerPositionManager.Home();
            OnClose();
        }
    }
}
