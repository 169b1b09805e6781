/*
 * Puts one island into the scene and moves the player onto it. CreateIsland instantiates the
 * island's prefab view under a parent, places it at the model position and registers a map marker
 * built from the marker data for the island type. A click opens the swim window, and choosing to
 * swim runs MovingToIsland. That method either arrives at once or after a tween delay, then puts
 * the player at the spawn point, spawns the island's content and dispatches the arrival signal.
 * Most methods read _model, so CreateIsland or an optional injection must set it before they run.
 */
using System;
using Acme.Analytics;
using Acme.Gui.Controllers;
using Acme.Utils;
using Adrvertise;
using Construct.Replace.Signals;
using Markers;
using Markers.Models;
using Markers.Signals;
using Observer;
using Observer.Interfaces;
using Other;
using Survival.Controllers;
using Survival.Helpers;
using Survival.Ai.Enemy;
using Survival.GlobalMap;
using Survival.GlobalMap.Data;
using Survival.GlobalMap.Pathway.Data;
using Survival.Islands.Data;
using Survival.Islands.View;
using Survival.Islands.View.Windows.MapWindows;
using Survival.Signals;
using Survival.Windows;
using Statistics.Signals;
using UnityEngine;
using Zenject;

namespace Survival.Islands
{
    public class IslandManager
    {
        /// <summary>
        /// Stays null until CreateMarker runs, and DestroyMarkers sets it back to null.
        /// </summary>
        private Marker _marker;
        [Inject(Optional = true)]
        private IslandModel _model;
        private GameObject _island;
        [Inject(Optional = true)]
        private Action _save;

        [Inject] 
        private DiContainer _di;
        [Inject] 
        private ListenMarker _listenMarker;
        [Inject] 
        private UnlistenMarker _unlistenMarker;
        [Inject] 
        private IslandPrefabs _islandPrefabs;
        [Inject] 
        private MovementController _movement;
        [Inject] 
        private IslandCheckConditions _checkConditions;
        [Inject] 
        private Shading _shading;
        [Inject] 
        private MapComplexStarter _windows;
        [Inject] 
        private AnalyticsManager _analytics;
        [Inject] 
        private AnalyticsRaft _analyticsRaft;
        [Inject] 
        private ObserverManager _observerManager;
        [Inject] 
        private StatisticsAdd _statisticsAdd;
        [Inject] 
        private SpawingObjectsManagerForIsland _spawing;
        [Inject] 
        private IslandMarkerData _islandMarkerDB;
        [Inject] 
        private Acme.Utils.GameTimer _gameTimer;
        [Inject] 
        private PlayerOnIsland _playerOnIsland;
        [Inject] 
        private JourneyManager _journeyManager;
        [Inject] 
        private ReplaceSignals _replaceSignals;
        [Inject] 
        private InterstitialController _interstitialController;
        [Inject] 
        private EnemyFabric _enemyFabric;
        [Inject] 
        private MapSwimWindows _mapSwimWindows;
        [Inject] 
        private ChangePositionForDropFromPlayer _changePosition;
        [Inject] 
        private MusicPlayer _musicPlayer;

        private float _isStart;
        private IObserverLite<bool> _observableIsUseActivity;
        /// <summary>
        /// Holds the callback given to MovingToIsland until arrival, so a second call before the
        /// delay ends replaces the first caller's callback.
        /// </summary>
        private Action _onIsland;

        private bool _isUseActivity => false;
        public GameObject Island { get; }
        [Inject(Optional = true)]
        public IslandView IslandView { get; private set; }

        public Action Save => _save;

        /// <summary>
        /// Picks the prefab resource for the type and instantiates it under the parent, keeping the
        /// instance in _island. It reuses the prefab's IslandView if there is one, otherwise it
        /// adds one through the Zenject container so that its injections run. It then initialises
        /// the view with the prefab path.
        /// </summary>
        private IslandView PrepareIslandView(IslandTypes type, Transform parent)
        {
            var resource = _islandPrefabs.GetIsland(type);
            _island = UnityEngine.Object.Instantiate(resource.View, parent);
            var view = _island.GetComponent<IslandView>();
            // Uses Unity's overloaded equality, so a missing component compares as null.
            if (view == null)
                view = _di.InstantiateComponent<IslandView>(_island);
            view.Initial(_islandPrefabs.GetPath(resource));
            return view;
        }
        
        public void CreateIsland(IslandModel model, Transform parent)
        {
            // The model must be stored first because SetMarker reads its index and position.
            _model = model;
            IslandView = PrepareIslandView(model.IslandType, parent);
            IslandView.transform.position = model.Position;
            CreateMarker();
        }

        private void SetMarker(MarkerData data)
        {
            // The marker is placed at the model position, not at the view transform, and its Uid
            // comes from the island index.
            _marker = new Marker
            {
                Uid = _model.Index.GetUid(),
                Icon = data.Icon,
                NewRomb = data.Marker,
                Position = _model.Position,
                Scale = data.ScaleFloat,
                MarkerType = Marker.Type.Island
            };
        }

        /// <summary>
        /// Takes the island's markers and what was spawned on it away; its object is destroyed by its owner.
        /// </summary>
        public void DestroyIsland()
        {
            DestroyMarkers();
            _spawing.Destroy();
        }

        public void CreateTutorialMarker()
        {
            // Builds the marker if it is missing, then re-sends it after the flags are set so that
            // listeners get the tutorial version.
            if (_marker == null)
                CreateMarker();
            _marker.WithFinger = true;
            _marker.WithArrow = true;
            _marker.IsAlwaysVisible = true;
            MarkerOn();
        }

        public void MarkerOn()
        {
            if (_marker == null)
                return;
            // Unlisten goes before listen, so calling MarkerOn again re-sends the same marker
            // object with whatever flags it now has.
            _unlistenMarker.Dispatch(_marker);
            _listenMarker.Dispatch(_marker);
        }

        private void CreateMarker()
        {
            SetMarker(_islandMarkerDB.GetMarkerData(_model.IslandType));
            MarkerOn();
        }

        /// <summary>
        /// Offers the swim to this island from where the player is.
        /// </summary>
        public void OnIslandClick()
        {
            // The int casts truncate toward zero, so a position of (12.7, 0, -3.4) becomes map
            // point (12, -3).
            var goal = new MapPoint((int)_model.Position.x, (int)_model.Position.z, _model.GetDescription())
            {
                Number = _model.Index.GetNumber()
            };
            _mapSwimWindows.OpenWindow(PathOwner.Player, goal, OnSwim);
        }

        private void OnSwim(bool isSpeedUp)
        {
            // The speed-up flag is ignored, and the move starts at once with no callback.
            MovingToIsland();
        }

        public bool IsNorm()
        {
            // The && short-circuits, so a missing model skips the view check and logs only once.
            return CheckObject(_model, "model") && CheckObject(IslandView, "view");
        }

        private bool CheckObject(object obj, string name)
        {
            // Unity objects are tested with Unity's != so that destroyed ones count as missing,
            // while other objects get a plain null check.
            if (obj is UnityEngine.Object unityObject ? unityObject != null : obj != null)
                return true;
            Debug.LogError($"Island {name} is missing");
            return false;
        }
        
        /// <summary>
        /// A time of zero or less, negative included, arrives at once. Otherwise
        /// DOVirtual.DelayedCall waits that many seconds.
        /// </summary>
        public void MovingToIsland(Action callback = null, int time = 0)
        {
            _onIsland = callback;
            // Stays true during the delay and is cleared in MoveToIsland.
            _model.InMoving = true;
            if (time <= 0)
                MoveToIsland();
            else
                DG.Tweening.DOVirtual.DelayedCall(time, MoveToIsland);
        }

        /// <summary>
        /// The order matters: the player is positioned first, then content spawns and the arrival
        /// is dispatched, and the caller's callback runs last.
        /// </summary>
        private void MoveToIsland()
        {
            _model.InMoving = false;
            SetPlayerPosition();
            StartScene();
            _onIsland?.Invoke();
        }

        /// <summary>
        /// The player is on the island: it gets its resources and the island's arrival is told.
        /// </summary>
        public void StartScene()
        {
            ResSpawing();
            _playerOnIsland.Dispatch(true, _model.Index);
        }

        /// <summary>
        /// Spawns the island's enemies, drop containers, resources and trash on the places its environment marks.
        /// </summary>
        public void ResSpawing()
        {
            // Passing true also searches inactive children.
            var environment = IslandView.GetComponentInChildren<EnvironmentModel>(true);
            _spawing.Create(environment, _model);
            _spawing.CreateResources(_model, environment);
            _spawing.CreateTrash(_model, environment);
        }

        private void SetPlayerPosition()
        {
            // Falls back to the model position when the view has no island or no spawn point.
            var spawn = IslandView.Island != null && IslandView.Island.PlayerSpawn != null
                ? IslandView.Island.PlayerSpawn.position
                : _model.Position;
            _movement.SetPosition(spawn);
        }

        public void UpdateMarker()
        {
            DestroyMarkers();
            CreateMarker();
        }

        /// <summary>
        /// Each marker that exists is unlistened, then both are nulled, so MarkerOn does nothing
        /// until a marker is built again.
        /// </summary>
        public void DestroyMarkers()
        {
            if (_marker != null)
                _unlistenMarker.Dispatch(_marker);
            if (_boatMarker != null)
                _unlistenMarker.Dispatch(_boatMarker);
            _marker = null;
            _boatMarker = null;
        }

        /// <summary>
        /// Shows the island itself.
        /// </summary>
        public void GoVisible()
        {
            IslandView.IslandOn();
        }
        
        public IslandModel GetModel()
        {
            return _model;
        }

        private bool _questWithNameExitFromIsland;
        private Marker _boatMarker;
    }
}
