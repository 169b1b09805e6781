/*
 * Drives the map panel. Showing opens the map window over the islands at the player's and anchors'
 * positions. Listening wires the back, map-window, settings and path signals, and Close tears them
 * down and closes both windows. A flag lets Listen and Unlisten each take effect only once per
 * cycle, so they can be called repeatedly. Clicks on the player's own point, islands or anchors
 * either close the map or open the swim window.
 */
using System.Linq;
using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using InteractableInterface;
using Observer.Models;
using Survival.GlobalMap.MapView.MapGenerator;
using Survival.GlobalMap.MapView.MapWindowView;
using Survival.GlobalMap.Data;
using Survival.GlobalMap.Pathway.Data;
using Survival.Islands;
using Survival.Islands.Data;
using Survival.Islands.View.Windows.MapWindows;
using Survival.Signals;
using Survival.Widgets.UI.Button;
using Survival.Windows;
using UnityEngine;

namespace Survival.GlobalMap.MapView.MapComplex
{
    public class MapPanelManager : IPanel
    {
        private readonly MapPanelView _view;
        private readonly MapIslandGenerator _mapIslandGenerator;
        private readonly MapWindowManager _mapWindowManager;
        private readonly OnBack _onBack;
        private readonly PlayerOnIsland _playerOnIsland;
        private readonly Transitions _transitions;
        private readonly WindowsController _windowsController;
        private readonly PlayerPositionManager _playerPositionManager;
        private readonly MapSwimWindows _mapSwimWindows;
        private readonly PathCreated _pathCreated;
        private readonly PathDone _pathDone;
        private readonly IslandCheckConditions _checkConditions;
        private readonly IslandsSystem _islandsSystem;
        private bool _playerOnIslandListen;
        /// <summary>
        /// Set by Listen and cleared by Unlisten; it keeps either one from subscribing or
        /// unsubscribing twice in a row.
        /// </summary>
        private bool _isListen;
        private bool _isPathDone;
        private MapPoint _finishPoint;
        private Observable<Select> _componentClicked;
        private System.Action _move;

        public string Uid => null;

        /// <summary>
        /// Runs on each path-created signal: marks the path unfinished and keeps its destination,
        /// until PathDone sets the flag again.
        /// </summary>
        private void PathCreated(PathOwner owner, MapPoint finish) {
            _isPathDone = false;
            _finishPoint = finish;
        }

        private void PathDone(PathOwner owner, MapPoint finish) {
            _isPathDone = true;
        }

        private void ShowEnterButton(MapPoint finish) {
        }

        public void Attach(Transform parent) {
        }

        public void Detach() {
        }

        public void Show() {
            // Without a view there is nothing to attach, so the map and swim windows are left as
            // they are.
            if(_view == null)
                return;
            
            _view.Attach(_windowsController.MapRect);
            
            // Each PlayerAndAnchors entry becomes the generator island at its Position, in the
            // same order, so every such position must be a valid key of Islands.
            _mapWindowManager.Open(new MapWindowOpenData {
                Settings = 
                    _playerPositionManager.PlayerAndAnchors.Select(x => _mapIslandGenerator.Generator.Islands[x.Position]).ToList()
            });

            if (_mapSwimWindows.IsOpen) {
                _mapSwimWindows.Hide();
            }
        }

        public void Listen() {
            if (_isListen) return;
            _isListen = true;

            _onBack.Subscribe(Close);
            _mapWindowManager.ListenMapWindows(_onSettings: OnSettings,
                _onMapComponent: OnMapPointClick,
                _onSwim: OnSwim, _onIsland: OnIslandClick,
                _onAnchor: OnAnchorClick,
                _onEnemy: OnEnemyClick);

            _pathCreated.Subscribe(PathCreated);
            _pathDone.Subscribe(PathDone);

            _view.Listen(OnSettings);
        }

        public void Unlisten() {
            if (!_isListen) return;
            _isListen = false;

            _onBack.Unsubscribe(Close);
            _mapWindowManager.UnlistenMapWindows();

            _view.Unlisten();
            _playerOnIsland.Unsubscribe(true, PlayerSwimToIsland);

            _pathCreated.SelfUnsubscribe(PathCreated);
            _pathDone.SelfUnsubscribe(PathDone);
        }

        private void PlayerSwimToIsland(bool swim, Index index) {
            if (swim) {
                Close();
            }
        }

        public void Close() {
            Unlisten();
            _view.UnlistenOnClose();

            _view.Detach();
            _mapWindowManager.Close();
            _mapSwimWindows.Close();
        }

        /// <summary>
        /// Opening settings detaches the view; on close Listen is called again, which does nothing
        /// while _isListen is still set.
        /// </summary>
        private void OnSettings() => _transitions.Settings.Request(_onOpen: _view.Detach, _onClose: Listen);

        public void MoveTo(MapManagerOpenData data) {
            // Example: a player at (0,0) and a target at (6,8) are 10 apart, so the clicked
            // observable is replaced by a clone whose Select values keep their index and have the
            // flag set to true. A target at (3,4), 5 apart, leaves it unchanged.
            if (Vector2.Distance(_playerPositionManager.PlayerPosition, data.Point.Position) >= 10) {
                _componentClicked = _componentClicked.Clone(x => new Select(x.Index, true));
            }
        }

        private void OnIslandClick(int index) {
            // Uses the island at the player's current position; because swim is passed as true,
            // PlayerSwimToIsland always closes the map.
            PlayerSwimToIsland(true, Index.GetFromGO(_mapIslandGenerator.Generator.Islands[ _playerPositionManager.PlayerPosition].gameObject));
        }

        /// <summary>
        /// An island on the map was clicked: its window offers the voyage there.
        /// </summary>
        private void OnEnemyClick(int point) {
            // Opens the swim window for a player path to the point the generator gives for this
            // index, with OnSwim as its callback.
            _mapSwimWindows.OpenWindow(PathOwner.Player, _mapIslandGenerator.GetIslandPoint(point), OnSwim);
        }

        private void OnAnchorClick(int index) {
            PlayerSwimToIsland(true, Index.GetFromGO(_mapIslandGenerator.Generator.Anchors[ _playerPositionManager.PlayerPosition].gameObject));
        }

        private void OnMapPointClick(MapPoint goal) {
            // Only a click on the player's own position is handled; a click on any other point
            // returns here.
            if (!Equals(goal.Position, _playerPositionManager.PlayerPosition)) {
                return;
            }

            bool onIsland = !_playerPositionManager.GetPoint(_playerPositionManager.PlayerPosition).IsSea();

            // Acts only on land and only when the swim window is closed: the map closes first,
            // then the swim window opens for the island there. At sea nothing happens.
            if (onIsland && _mapSwimWindows.IsClosed()) {
                Close();

                _mapSwimWindows.Open(new MapSwimOpenData {
                    Index = _islandsSystem.FindByPosition(_playerPositionManager.PlayerPosition).Index,
                    IsAnchor = true,
                    OnIsland = true,
                    IsOpenedAnchor = true
                });

                return;
            }
        }

        private void OnSwim(bool isSpeedUp) {
        }
        
        public class Transitions
        {
            public readonly OpenSignal<PauseManager> Settings;
        }
    }
}
