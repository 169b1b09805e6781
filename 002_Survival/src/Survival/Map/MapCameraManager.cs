/*
 * Moves the map camera by playing one Timeline asset per camera shot on a shared PlayableDirector.
 * The timeline for a shot is found by casting the CameraShot value to an index into _timeLines.
 * Listen subscribes to the misclick and zoom-out signals and hands OnZoomOut and Hold to the
 * CameraPanel's buttons. Unlisten undoes those subscriptions and stops the director. ZoomIn plays
 * a location's final shot and records the location in player prefs, and ZoomOut returns to the Map
 * shot. StartGame either shows a loading screen and a video before loading the level, or loads the
 * level at once.
 */
using System;
using Acme.Gui.Interfaces;
using Survival.Widgets.UI.Button;
using Survival.Widgets.UI.Controll;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.UI;
using Acme.Localization.Controllers;
using DG.Tweening;
using Acme.Analytics;
using Acme.Cloud.DataService.Interfaces;
using Survival.Windows;
using Zenject;
using Acme.Joys;
using Survival.Map;
using Survival.Controllers;
using Survival.Signals;
using LoadLevelManager;
using Survival.Ggs;
using Survival.Widgets;
using UnityEngine.SceneManagement;
using Image = UnityEngine.UI.Image;
using Pathfinding;
using Survival;


namespace Survival.Map
{
    public class MapCameraManager : IPanel
    {
        /// <summary>
        /// OnMissClick sets this to true once a timeline has begun advancing, and LoadGameLevel
        /// resets it to false.
        /// </summary>
        public bool IsPlaying { get; private set; }

        private readonly CameraPanel _view;
        private readonly PlayableDirector _playableDirector;
        /// <summary>
        /// Indexed by (int)CameraShot, so the array order must follow the enum's order.
        /// </summary>
        private readonly TimelineAsset[] _timeLines;
        private readonly Dummy _dummy;

        private readonly JoysPlayer _joys;
        private readonly MapSignals.ZoomOut _zoomOut;
        private readonly MapSignals.Misclick _misclick;
        private readonly Other.Loading _loading;
        private readonly Other.MyVideoPlayer _videoPlayer;

        private CameraShot _currentShot;
        private bool _zoom;
        private bool _zoomOutActive;
        
        public void Listen()
        {
            _misclick.Listen(OnMissClick);
            _zoomOut.Listen(OnZoomOut);
            _view.Listen(OnZoomOut, Hold);
        }

        private void StartGame()
        {
            var oldFormat = EPlayerPrefs.GetInt(PlayerPrefs.Loading);
            // Both conditions must hold. Otherwise the level loads straight away, without the
            // loading screen.
            if (GgsTriggers.IsVideoOnLoadingLevelActive() && oldFormat == 0)
            {
                _loading.Show();
                // The level loads inside the video's callback, and the video is skipped only after
                // that.
                _videoPlayer.ShowVideo(() =>
                {
                    LoadGameLevel();
                    _videoPlayer.Skip();
                });
            }
            else
            {
                LoadGameLevel();
                _videoPlayer.Skip();
            }
        }

        void LoadGameLevel()
        {
            IsPlaying = false;
            _view.Attach();
            _dummy.LoadGameLevel();
            // Replays the timeline of whichever shot is current: a location's final shot after
            // ZoomIn, or the map shot after ZoomOut.
            PlayCamera(_timeLines[(int)_currentShot]);
        }

        public void Unlisten()
        {
            _misclick.Detach(OnMissClick);
            _zoomOut.Detach(OnZoomOut);
            _view.Unlisten();
            _playableDirector.Stop();
        }

        public void ZoomIn(ILocation location)
        {
            _dummy.PlayerChangeMode(true);
            _currentShot = location.FinalShot;
            PlayCamera(_timeLines[(int)_currentShot]);
            _zoomOut.Send(ZoomType.RedPoint);
            // The index is stored plus one so that 0 still means "none". For example, the location
            // with index 0 is saved as 1.
            EPlayerPrefs.SetInt(PlayerPrefs.LastLocation, location.Index + 1);
        }

        public void ZoomOut()
        {
            PlayCamera(_timeLines[(int)CameraShot.Map]);
            // The shot is recorded after playback starts, so LoadGameLevel will later replay the
            // map timeline.
            _currentShot = CameraShot.Map;

            _zoomOut.Send(ZoomType.Disable);
        }

        public void ActiveZoomButton(bool active)
        {
            _zoomOutActive = active;
        }

        private void OnMissClick()
        {
            // IsValid is false before any graph has been built. time > 0 means playback has
            // actually advanced.
            if (_playableDirector.playableGraph.IsValid() && _playableDirector.time > 0f)
            {
                IsPlaying = true;
            }
        }

        private void OnZoomOut()
        {
            ZoomOut();
        }

        private void PlayCamera(TimelineAsset asset)
        {
            // Stopping first tears down the previous graph, so Play builds a new one for the newly
            // assigned asset.
            _playableDirector.Stop();
            _playableDirector.playableAsset = asset;
            _playableDirector.Play();
            _zoom = true;
        }

        private void Hold()
        {
            // The home button is wired here. Pausing keeps the director's current time instead of
            // resetting it.
            _playableDirector.Pause();
        }

        public string Uid => string.Empty;

        public void Attach(Transform parent)
        {
            _view.Attach(parent);
        }

        public void Detach()
        {
            _view.Detach();
        }

        /// <summary>
        /// The map's keys in the player prefs (kept through EPlayerPrefs in UnityEngine.PlayerPrefs).
        /// </summary>
        private static class PlayerPrefs
        {
            /// <summary>
            /// The loading's format: 0 plays the video before the level.
            /// </summary>
            public const string Loading = "map.loading";

            /// <summary>
            /// The last location zoomed in on, from 1 (0: none yet).
            /// </summary>
            public const string LastLocation = "map.last.location";
        }
    }
}
