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
using Survival.Islands.Data;
using Survival.Islands.ResOnIsland;
using Survival.Islands.View;
using Survival.Islands.View.Windows.MapWindows;
using Survival.Signals;
using Survival.Windows;
using Statistics.Signals;
using UnityEngine;
using Zenject;

namespace Survival.Islands
{
    /// <summary>
    /// Owns one island's life cycle: creating it from a model, its map marker, sailing there, and
    /// tearing it down. Its services are field-injected by Zenject, so they are unset until
    /// injection runs.
    /// </summary>
    public class IslandManager
    {
        private Marker _marker;
        private IslandModel _model;
        private GameObject _island;
        /// <summary>
        /// Callback used to persist state after island changes.
        /// </summary>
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
        private SpawningResOnIslandManager _resSpawing;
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
        /// Callback for when the player arrives on the island.
        /// </summary>
        private Action _onIsland;

        private bool _isUseActivity => false;
        /// <summary>
        /// Island has only a getter, so it is fixed once the object is built.
        /// </summary>
        public GameObject Island { get; }
        public IslandView IslandView { get; private set; }

        /// <summary>
        /// Builds the view matching the island type under the given parent.
        /// </summary>
        private IslandView PrepareIslandView(IslandTypes type, Transform parent)
        {
            return null;
        }
        
        /// <summary>
        /// Keeps the model and builds the island under parent. GetModel returns this model
        /// afterwards.
        /// </summary>
        public void CreateIsland(IslandModel model, Transform parent)
        {
        }

        private void SetMarker(MarkerData data)
        {
        }

        public void DestroyIsland()
        {
        }

        public void CreateTutorialMarker()
        {
        }

        public void MarkerOn()
        {
        }

        private void CreateMarker()
        {
        }

        public void OnIslandClick()
        {
        }

        private void OnSwim(bool isSpeedUp)
        {
        }

        /// <summary>
        /// Public check of whether this manager's island state is valid to use.
        /// </summary>
        public bool IsNorm()
        {
            return false;
        }

        /// <summary>
        /// Checks a single object and uses name to identify it.
        /// </summary>
        private bool CheckObject(object obj, string name)
        {
            return false;
        }
        
        /// <summary>
        /// callback and time are optional. The defaults mean no callback and zero time.
        /// </summary>
        public void MovingToIsland(Action callback = null, int time = 0)
        {
        }

        private void MoveToIsland()
        {
        }

        public void StartScene()
        {
        }

        public void ResSpawing()
        {
        }

        private void SetPlayerPosition()
        {
        }

        public void UpdateMarker()
        {
        }

        public void DestroyMarkers()
        {
        }
        
        /// <summary>
        /// Returns the model set by CreateIsland. It stays null until CreateIsland is called.
        /// </summary>
        public IslandModel GetModel()
        {
            return _model;
        }

        private bool _questWithNameExitFromIsland;
        /// <summary>
        /// Separate from _marker, so the boat and the island each have their own marker.
        /// </summary>
        private Marker _boatMarker;
    }
}
