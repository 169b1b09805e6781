/*
 * Runs the global map view. It keeps scene hierarchies of island positions, player anchors and
 * enemy anchors, and resolves a MapPoint to one of them by using its Number as a child index.
 * ListenButton wires the UIMapButtons on those children to click callbacks, and Unlisten clears
 * them again. ShowEnterButton places the jump button on an anchor and can slide the player pin
 * there. Awake must run first: it allocates the anchor button array, and GetTransform treats a
 * null array as not yet awake. Update refreshes the destroy-time view on every 101st frame, and
 * Nearest finds the child closest to a map cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Survival.GlobalMap.Data;
using Survival.GlobalMap.MapView.MapPin;
using Survival.GlobalMap.MapView.MapPin.Data;
using Survival.GlobalMap.MapView.Other;
using Survival.Islands;
using Survival.Islands.ResOnIsland;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.Events;
using Zenject;
using MapPoint = Survival.GlobalMap.Data.MapPoint;

namespace Survival.GlobalMap.MapView.MapGenerator
{
    public class MapIslandGenerator : MonoBehaviour
    {
        private const string COLLIDER_FOR_PATHFINDING = "ColliderBarier";
        
        [Header("MigMap\n")]
        [SerializeField] private GameObject _onMapObjects; // Острова на миникарте
        [SerializeField] private GameObject _islandPositions; // Координаты островов (empty)
        [SerializeField] private GameObject _payerAnchors; // Якоря для игрока (empty)
        [SerializeField] private GameObject _enemyAnchors; // Якоря для NPC (empty)
        [SerializeField] private Transform _enemiesFolder; // уменьшить число объектов, складывать весь флот в одну папку


        [Header("Main\n")]
        [SerializeField] private UICanvasButton _enter; //кнопка прыжка на другой остров
        [Header("Player\n")]
        [SerializeField] private PlayerView _playerView; // место игрока на миникарте
        [SerializeField] private BotView _enemyPrefab;
        [SerializeField] private GameObject _islandsOnMap; // Объекты карты с островами
        [SerializeField] private GameObject _environments; // Объект карты со всем остальным
        
        [Header("Camera\n")]
        [SerializeField] private ViewController _viewController;

        [Header("Destroy Times\n")]
        [SerializeField] private DestroyTimesView _destroyTimes;

        [Inject] private StartPlace _startPlace;
        [Inject] private InteractableInterface.Signals.UpdateInterfaceTree _updateInterface;
        [Inject] private Statistics.Signals.StatisticsAdd _statisticsAdd;
        [Inject] private PinSystem _pinSystem;
        [Inject] private DestroyTimeStorage _destroyTimeStorage;
        [Inject] private IslandsGenerator _islands;
        
        private UIMapButton[] _anchorsButtons; // кнопки якорей
        private UIMapButton[] _islandButtons; // кнопки островов

        private Dictionary<MapPoint, BotView> _enemyViews = new Dictionary<MapPoint, BotView>(); //объекты миграющих кораблей вражеских NPC
        
        private Action _onClose;

        /// <summary>
        /// Selected place. Null or a Number of -1 counts as no selection, which GetPoint and
        /// GetIslandPos replace with a start point or the first island.
        /// </summary>
        private MapPoint? _buttonPlace;
       
       private PinData _homePin;
       private PinData _playerPin;

        private Dictionary<MapPoint, ButtonPlacement> _mapPoints;
        private UIPin _playerUIPin;

        private string _pulseIsland;
        private IslandAnimator _islandAnimator;
        private IslandAnimator _anchorAnimator;

        private Action<Vector3> _moveCameraTo;

        /// <summary>
        /// Frame countdown for Update. It starts at 0 so the first frame refreshes, then it is
        /// reset to 100 after each refresh.
        /// </summary>
        private int _pauseUpdate = 0;

        private Dictionary<string, Transform> _cachedPositions;
        
        private void Awake()
        {
            // Both arrays start full of nulls, sized to the child counts, so Unlisten before
            // ListenButton skips every entry. ListenButton later swaps in arrays holding the real
            // buttons.
            _mapPoints = MapPointConfigurator.CreatePoints();
            _anchorsButtons = new UIMapButton[_payerAnchors.transform.childCount];
            _islandButtons = new UIMapButton[_islandPositions.transform.childCount];
        }

        #region Public Behaviour

        /// <summary>
        /// Where the island at the map point (x, y) stands: the island position nearest to it on the map
        /// (world x and z), or the point itself on a map without islands.
        /// </summary>
        public Vector3 GetIslandBy(int x, int y)
        {
            var point = new Vector3(x, 0, y);
            var islands = _islandPositions.transform.Cast<Transform>().Select(t => t.position).ToList();
            if (islands.Count == 0)
                return point;
            // Squared distance in the x/z plane skips the square root and ranks the same. For (3,
            // 4), positions (0,0,0) and (5,0,5) give 25 and 5, so the second wins. OrderBy is
            // stable, so ties go to the earlier child.
            return islands.OrderBy(p => (new Vector2(p.x, p.z) - new Vector2(x, y)).sqrMagnitude).First();
        }

        /// <summary>
        /// A new island's model: an ordinary island with nothing on it yet.
        /// </summary>
        public Islands.Data.IslandModel CreateModel() => new Islands.Data.IslandModel
        {
            IslandType = Islands.Data.IslandTypes.Island,
            Enemies = new List<Survival.Ai.Enemy.Models.EnemyIndex>(),
            Containers = new List<Islands.Data.DropContainersForIsland>(),
            Trash = new List<DefaultNamespace.Survival.Islands.TrashForIsland>()
        };

        /// <summary>
        /// The way from one island to the next: a random heading, between half and the whole of the
        /// farthest distance.
        /// </summary>
        public Vector3 CreateVectorBetween() =>
            Quaternion.Euler(0, UnityEngine.Random.Range(0f, 360f), 0) * Vector3.forward
            * UnityEngine.Random.Range(IslandsFabric.MAX_DISTANCE / 2, IslandsFabric.MAX_DISTANCE);

        /// <summary>
        /// How a new island looks: one of the ordinary island kinds.
        /// </summary>
        public IslandGenerationInfo CreateInfo() => new IslandGenerationInfo
        {
            IslandType = (Islands.Data.IslandTypes)UnityEngine.Random.Range(0, (int)Islands.Data.IslandTypes.Tutorial)
        };

        /// <summary>
        /// The map's layer of markers of that type: the layers are numbered by the types.
        /// </summary>
        public int GetIndex(Markers.Models.Marker.Type type) => (int)type;

        public Camera GetCamera()
        {
            return Camera.main;
        }

        public void ShowPlayer(MovableMapThing playerPosition, MovableMapThing raftPosition, PositionType positionState)
        {
            // The raft is placed at the whole anchor (PlacementType.All), while the player goes to
            // the anchor's Center child.
            _playerView.Setup(positionState, GetTransform(raftPosition.ToButtonPlacement(), PlacementType.All),
                GetTransform(playerPosition.ToButtonPlacement()));
        }

        public void Show(bool show)
        {
            gameObject.SetActive(show);
        }

        /// <summary>
        /// Before Awake the anchor array is null and the first player anchor is returned whatever
        /// point is asked for. After Awake, point.Number must be a valid child index of the player
        /// anchors, whether or not that anchor carries a button.
        /// </summary>
        public Transform GetTransform(MapPoint point, PlacementType placementType = PlacementType.Center)
        {
            Transform placement;
            if (_anchorsButtons == null)
            {
                placement = _payerAnchors.transform.GetChild(0);
            }
            else
            {
                // Any type other than All selects the anchor's child whose index is that type's
                // numeric value, so every anchor needs more children than that value.
                placement = placementType == PlacementType.All ? _payerAnchors.transform.GetChild(point.Number) : _payerAnchors.transform.GetChild(point.Number).GetChild((int) placementType);
            }

            return placement;
        }
        #endregion
        
        #region Private Behaviour

        void InitCoords()
        {
            var list = new Vector2[_onMapObjects.transform.childCount];
            foreach (Transform child in _onMapObjects.transform)
            {
                // Child names must parse as integers from 0 to the child count minus one. A
                // non-number throws FormatException, and a number out of range throws on the array
                // index.
                int index = Int32.Parse(child.name);
                list[index] = child.GetComponent<UIPlace>()._map.anchoredPosition;
            }
        }

        void InitializeIslands()
        {
            InitializePoint(_payerAnchors.transform, MapPointType.PlayerAnchor);
            InitializePoint(_enemyAnchors.transform, MapPointType.EnemyAnchor);
            // The true argument lets the search include inactive objects, so the pin is found even
            // while it is hidden.
            _playerUIPin = GameObject.FindObjectOfType<UIPin>(true);
        }

        void Initialize()
        {
            foreach (Transform child in _islandPositions.transform)
            {
                int number = Int32.Parse(child.name);
                // Island objects are matched to positions by the number in the position's name,
                // not by sibling order. Since MigAnimator requires an Animator, Unity adds one if
                // the object has none.
                _islandsOnMap.transform.GetChild(number).gameObject.AddComponent<MigAnimator>();
            }
        }

        void InitializePoint(Transform parent, MapPointType type)
        {
        }

        public void MoveCamera(MapPoint point)
        {
            // The position handed on keeps the height (y) of the last map object and takes only x
            // and z from the island, so only the horizontal place changes.
            var camPos = _onMapObjects.transform.GetChild(_onMapObjects.transform.childCount - 1).transform.position;
            var isLandPos = _islandPositions.transform.GetChild(point.Number).transform.position;
            camPos.x = isLandPos.x;
            camPos.z = isLandPos.z;
            _moveCameraTo(camPos);
        }

        public void SetPulse()
        {
            // Stores the number as text, so point 7 becomes "7".
            _pulseIsland = GetPoint().Number + "";
        }

        private MapPoint GetPoint()
        {
            var place = _buttonPlace;
            // The start place stands in only while it is loading. Otherwise a -1 number is
            // returned as is, and a null place falls back to MapPoint.DefaultPoint.
            if ((_buttonPlace == null || place.Value.Number == -1) && _startPlace.IsLoading)
            {
                place = _startPlace.MapPoint;
            }
            
            return place.GetValueOrDefault(MapPoint.DefaultPoint);
        }

        /// <summary>
        /// The map point of the island of that number (the island position of that index).
        /// </summary>
        public MapPoint GetIslandPoint(int number)
        {
            var position = _islandPositions.transform.GetChild(number).position;
            // The casts truncate toward zero, so a position (12.7, 0, -3.4) gives the point (12,
            // -3).
            return new MapPoint((int)position.x, (int)position.z) { Number = number };
        }

        public Vector3 GetIslandPos()
        {
            var place = _buttonPlace.GetValueOrDefault(new MapPoint(name: "Start Place"));

            // A Number of -1 marks no island; it becomes index 0 so GetChild gets a valid index.
            if (place.Number == -1)
            {
                place.Number = 0;
            }

            return _islandPositions.transform.GetChild(place.Number).transform.position;
        }
        
        public bool IsEnterButton()
        {
            return _enter.gameObject.activeSelf;
        }
        
        public Vector3 GetEnterPos()
        {
            return _enter.transform.position;
        }

        public void ShowEnterButton(MapPoint finish, bool movePin = false)
        {
            // GetTransform's default gives the anchor's Center child, so the button copies that
            // child's world position, rotation and local scale.
            var anchorTransform = GetTransform(finish);
            _enter.gameObject.SetActive(true);
            _enter.transform.position = anchorTransform.transform.position;
            _enter.transform.localScale = anchorTransform.localScale;
            _enter.transform.rotation = anchorTransform.rotation;

            if (movePin)
            {
                // The player pin glides to the destination over 0.72 seconds.
                _pinSystem.Move((int) PinType.Player, finish.ToMapPin(), TimeSpan.FromSeconds(0.72f));
            }
        }

        private void PlaceFinish()
        {
        }

        public void UnshowEnterButton()
        {
            _enter.gameObject.SetActive(false);
        }

        public void ListenClose(Action onClose)
        {
            _onClose = onClose;
        }
        
        public void InitButtons(){
            var buttonClickCorout = _islandsOnMap.GetOrAddComponent<ButtonClickCoroutine>();
            buttonClickCorout.SetupCoroutine(_updateInterface);
        }

        public void ListenButton(Action<int> onAnchorClick, Action<int> onIslandClick, Action<int> onEnemyClick)
        {
            // Both arrays take the buttons of the player anchors and island positions by child
            // index (null where a child has none, which these loops skip).
            _anchorsButtons = _payerAnchors.transform.Cast<Transform>().Select(child => child.GetComponent<UIMapButton>()).ToArray();
            _islandButtons = _islandPositions.transform.Cast<Transform>().Select(child => child.GetComponent<UIMapButton>()).ToArray();
            
            for (int i = 0; i < _anchorsButtons.Length; ++i)
            {
                var anchorButton = _anchorsButtons[i];
                if (anchorButton == null) continue;
                
                // Copies the loop counter so each closure keeps its own index. Capturing i
                // directly would give every button the value i has after the loop ends.
                var index = i;
                anchorButton.ListenButtonUp(null, () =>
                {
                    onAnchorClick(index);
                    AudioService.PlayOneShot(AudioList.MAP_BUTTON_CLICK);
                });
            }
            
            for (var i = 0; i < _islandButtons.Length; ++i)
            {
                var islandButton = _islandButtons[i];
                if (islandButton == null) continue;
                // Same per-button copy as for the anchors.
                var index = i;
                islandButton.ListenButtonUp(null, () =>
                {
                    onIslandClick(index);
                    AudioService.PlayOneShot(AudioList.MAP_BUTTON_CLICK);
                });
            }
            
            foreach (Transform child in _islandPositions.transform)
            {
                int number = Int32.Parse(child.name);
                UIMapButton button;
                // The loop stops at the first position whose number equals the island object
                // count, or whose island object has no button. Positions after it get no enemy
                // handler.
                if(number == _islandsOnMap.transform.childCount)
                    break;
                
                button = _islandsOnMap.transform.GetChild(number)
                    .gameObject.GetComponent<UIMapButton>();
                
                if ((button == null))
                    break;
                
                button.ListenButtonUp(
                    null, 
                    () => onEnemyClick(number)
                    );
            }
        }
        
        public void Unlisten()
        {
            // Clears the close callback and the handlers on the buttons held in the anchor and
            // island-position arrays.
            _onClose = null;
            UnlistenButtons(_anchorsButtons);
            UnlistenButtons(_islandButtons);
        }
        
        private static void UnlistenButtons(UIMapButton[] buttons)
        {
            // Returns at once for a null array and skips children without a button.
            if (buttons == null)
                return;

            foreach (var button in buttons)
            {
                if (button == null)
                    continue;

                button.ListenButtonUp(null, null);
            }
        }

        private void ClearEnemyView()
        {
            foreach (var item in _enemyViews)
            {
                var view = item.Value.gameObject;
                // The object is deactivated first because Destroy takes effect only at the end of
                // the frame. The dictionary is cleared after the loop, because changing it while
                // enumerating would throw.
                view.gameObject.SetActive(false);
                Destroy(view);
            }

            _enemyViews.Clear();            
        }

        private void Update()
        {
            // Post-decrement means the test sees the old value. After a reset to 100, the frames
            // that see 100 down to 1 return early, and the 101st frame refreshes.
            if(_pauseUpdate-- != 0)
                return;
            
            _pauseUpdate = 100;
            
            RefreshDestroyTimes();
        }

        private void RefreshDestroyTimes()
        {
            // Nothing to refresh when no destroy-time view is shown.
            if (_destroyTimes == null || _destroyTimes.CurrentView == null)
            {
                return;
            }

            _destroyTimes.CurrentView.UpdateData();
        }

        #endregion

        [Serializable]
        class IslandAnimator
        {
            public string Uid;
            public Animator Animator;
        }

        /// <summary>
        /// The map's island places and player anchors, each looked up by the map cell it stands nearest to.
        /// </summary>
        public (Nearest Islands, Nearest Anchors) Generator => (new Nearest(_islandPositions.transform), new Nearest(_payerAnchors.transform));

        /// <summary>
        /// Each read of Generator makes new Nearest wrappers, and each lookup reads the children's
        /// current positions.
        /// </summary>
        public class Nearest
        {
            private readonly Transform _parent;

            public Nearest(Transform parent) => _parent = parent;

            /// <summary>
            /// The cell converts to a Vector2 and is compared with each child's x and z. With no
            /// children the result is null, and ties go to the earlier child.
            /// </summary>
            public Transform this[Vector2Int cell] => _parent.Cast<Transform>()
                .OrderBy(t => (new Vector2(t.position.x, t.position.z) - cell).sqrMagnitude).FirstOrDefault();
        }
    }
}
