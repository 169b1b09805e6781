/*
 * Runs the map window. It routes zoom signals to the camera manager and toggles the zoom-out
 * buttons of the side and event panels to match. It tracks the active location, which the start
 * button uses to begin map-adventure statistics. Listen and Unlisten register and remove the same
 * handlers, including an exit callback keyed to the MapAdventure sub-mode. Dispose passes disposal
 * on to the announce, event, side-panel and exit managers.
 */
using System;
using Acme.Analytics;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Joys;
using Survival.Controllers;
using Zenject;
using Acme.Localization.Controllers;
using Survival.Windows;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using Survival.Map;
using Survival.Signals;
using Survival.Helpers;
using Image = UnityEngine.UI.Image;
using Button = UnityEngine.UI.Button;
using RectTransform = UnityEngine.RectTransform;
using LoadLevelManager;


namespace Survival.Map
{
    public class MapManager : AbstractWindowManager, IDisposable, IOpen<string>
    {
        private readonly MapView _view;
        private readonly AnalyticsManager _analytics;
        private readonly Statistics.StatisticsManager _statistics;
        private readonly EventPanelManager _eventPanel;
        private readonly SidePanelManager _sidePanel;
        private readonly MapCameraManager _cameraManager;
        private readonly AnnounceManager _announce;
        private readonly MarkerManager _locations;
        private readonly MapSignals.ZoomIn _zoomIn;
        private readonly MapSignals.ZoomOut _zoomOut;
        private readonly PlayerManager _playerManager;
        private readonly JoysPlayer _joys;
        private readonly IDataService _service;
        private readonly ExitFromGameManagerForMap _exitFromGameManager;
        private readonly LevelManager _levelManager;

        /// <summary>
        /// Set by ZoomIn. The start button reads its Index, so a location must have been zoomed in
        /// on before the button is pressed.
        /// </summary>
        private ILocation _active;

        public override void Show()
        {
            base.Show();
            _view.Attach();

            // The lambda reads _active when the button is clicked, not when Show runs. The number
            // passed is one-based, so index 2 is sent as 3.
            _view.StartButton.OnClick(() => _statistics.Start(GameMode.None, GameSubMode.MapAdventure, _active.Index + 1));
        }

        public override void Listen()
        {
            _view.BackButton.OnClick(_signals.Previouse.Send);
            _zoomIn.Listen(ZoomIn);
            _zoomOut.Listen(ZoomOut);
            // Unlisten must detach using the same sub-mode for this registration to be removed.
            _statistics.Listen(OnExitFromGame, GameSubMode.MapAdventure);
        }

        public override void Unlisten()
        {
            _view.BackButton.Clear();
            _zoomIn.Detach(ZoomIn);
            _zoomOut.Detach(ZoomOut);
            _statistics.Detach(OnExitFromGame, GameSubMode.MapAdventure);
        }

        private void ZoomIn(ILocation location)
        {
            _cameraManager.ZoomIn(location);
            // While zoomed in on a location, both panels hide their zoom-out buttons. ZoomOut
            // shows them again.
            _sidePanel.SetActiveZoomOutButton(false);
            _eventPanel.SetActiveZoomOutButton(false);
            // Called with AchievementTriggers.MapGroup when zooming in and again when zooming out.
            SecureString.RemovePrefis(AchievementTriggers.MapGroup);
            // Assigned after the camera has started moving toward the location.
            _active = location;
        }

        private void ZoomOut()
        {
            _cameraManager.ZoomOut();
            _cameraManager.ActiveZoomButton(false);
            _sidePanel.SetActiveZoomOutButton(true);
            _eventPanel.SetActiveZoomOutButton(true);
            SecureString.RemovePrefis(AchievementTriggers.MapGroup);
            // Saves through the data service every time the view returns to the map.
            _service.Save();
        }

        private void OnExitFromGame()
        {
            _exitFromGameManager.TryToExitFromGame();
        }

        public void Dispose()
        {
            _announce.Dispose();
            _eventPanel.Dispose();
            _sidePanel.Dispose();
            _exitFromGameManager.Dispose();
        }
          
        public void Open(string panel)
        {
            // Forwards the panel id unchanged to the navigation signal.
            _signals.NavigationWindow.Send(panel);
        }
    }  
}
