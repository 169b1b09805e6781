/*
 * Spawns pickable items on a timer and keeps compass markers for them. Each LateStep waits until a
 * random interval between Settings.Min and Settings.Max has passed, then either places a random
 * special item or asks the generator for an ordinary pickable and takes an instance from the pool.
 * Initialize subscribes to GameObjectProxyHelper.Builded and Unlisten unsubscribes; in between,
 * each built object goes to the callback given to Listen. CreateMarker stores a marker per
 * pickable and dispatches listen and unlisten signals, while OnUseSpecial destroys the markers
 * that match a used special item's uid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Gui.Signals;
using Adrvertise;
using Markers.Models;
using Markers.Signals;
using Spreadsheets.Stepables;
using Survival.Components;
using Survival.Models;
using Survival.Signals;
using Survival.Widgets.UI.Controll;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Object = UnityEngine.Object;
using Pathfinding;
using Random = UnityEngine.Random;

namespace Survival.Controllers
{
    public partial class PickableSpawner : ILateStepable, IInitializable
    {
        #region Fields
        /// <summary>
        /// Time.time before which a mining spawn is skipped; SpawnItem moves it forward on every
        /// spawn that passes its checks.
        /// </summary>
        private float _next;

        /// <summary>
        /// Callback set by Listen and invoked from OnInstantiate.
        /// </summary>
        private Action<GameObject> _onSpawn;

        private readonly Settings _settings;
        private readonly PoolManager _pool;
        private readonly ItemGenerator _generator;
        private readonly ListenMarker _listen;
        private readonly UnlistenMarker _unlisten;
        private readonly Pause _onPause;
        private readonly AddSpecialItem _addSpecial;
        private readonly RemoveSpecialItem _removeSpecial;
        private readonly DefaultNamespace.NewBuildProxyHelper _builder;
        private readonly AnalyticsRaft _analyticsRaft;
        private readonly DiContainer _di;

        //items
        private UIGameWorldRaycast _caster;
        private float _timeDifference;
        private bool _isPause;
        private bool _isTutorialDone;
        private List<string> _spawnedSpecialItems;
        private List<string> _specialItems;
        private Dictionary<Marker, Transform> _markers;
        private int _index;
        private int _pauseForNotMining;
        #endregion

        #region Private methods

        /// <summary>
        /// Sets the flag that makes SpawnItem return early.
        /// </summary>
        void OnPause(bool b) { _isPause = b; }

        #endregion

        #region Public methods

        /// <summary>
        /// Replaces any earlier callback, so only one listener receives built objects.
        /// </summary>
        public void Listen(Action<GameObject> onSpawn)
        {
            if (onSpawn == null) throw new ArgumentNullException(nameof(onSpawn));
            _onSpawn = onSpawn;
        }

        /// <summary>
        /// После того как мы использовали специальный предмет
        /// мы добавляем его на сцену в том числе для компаса
        /// поэтому нам их нужно убрать 
        /// </summary>
        void OnUseSpecial(string uid)
        {
            // ToList takes a snapshot so entries can be removed from the dictionary inside the
            // loop; every marker whose Uid matches is destroyed and dropped.
            foreach (var element in _markers
            .Where(addMarker => addMarker.Key.Uid.Equals(uid))
            .ToList())
            {
                Object.Destroy(element.Value.gameObject);
                _markers.Remove(element.Key);
            };
        }

        private void OnGetSpecial(string uid)
        {
            // Keeps each uid at most once.
            if (!_spawnedSpecialItems.Contains(uid))
            {
                _spawnedSpecialItems.Add(uid);
            }
        }

        private void OnTestSpawn(string uid)
        {
            // Removes only the first element, and the break leaves the loop right after the Remove
            // so the list is not enumerated after it changes. An empty list is a no-op; uid is not
            // used.
            foreach (var specialItem in _spawnedSpecialItems)
            {
                _spawnedSpecialItems.Remove(specialItem);
                break;
            }
        }

        /// <summary>
        /// Removes the Builded handler added in Initialize; the stored callback stays set.
        /// </summary>
        public void Unlisten()
        {
            GameObjectProxyHelper.Builded -= OnInstantiate;
        }

        #endregion

        void OnInstantiate(GameObject gameObject)
        {
            // With no listener yet the built object is ignored.
            if (!ReferenceEquals(_onSpawn, null))
            {
                _onSpawn(gameObject);
            }
        }

        public bool IsPaused => _isPause;
        
        #region Signals
        public void LateStep() => SpawnItem(true);

        /// <summary>
        /// With forMining true the timer applies; with false it is skipped but _next is still
        /// reset. Example: Min 2, Max 5, Time.time 10, roll 3.4 gives _next 13.4, and LateStep
        /// returns early until then.
        /// </summary>
        private void SpawnItem(bool forMining)
        {
            if ( IsPaused ) return;
            if ( Time.time < _next && forMining ) return;

            // A single pass, so one item per spawn.
            var times = 1;
            var newRandom = Random.Range(_settings.Min, _settings.Max);
            _next = Time.time + newRandom;

            for (int i = 0; i < times; ++i)
            { 
                // Special items win whenever the generator allows them and any remain.
                if (_generator.CanSpawnSpecialItem() && _specialItems.Count > 0)
                {
                    GetRandomSpecialItem();
                }
                else
                {
                    var pickable = _generator.Get();
                    if (ReferenceEquals(pickable, null))
                    {
                        // Nothing to spawn this time; _next has already moved on.
                        return;
                    }
                    InstantiateItem(pickable, forMining);
                }
            }
        }

        public void SpawnEditor()
        {
            // Clears the pause flag before spawning, since a paused spawner would block the spawn.
            _isPause = false;
            // Blocks special items before the forced spawn, so the else branch is taken.
            _generator.BlockSpawnSpecialItemInMap(true);
            SpawnItem(false);
        }

        private bool InstantiateItem(IPickable item, bool forMining, Action desctroyed = null)
        {
            var loaderIndex = item as ILoaderIndex;
            if ( ReferenceEquals(loaderIndex, null) || !item.CanToSpawn())
            {
                return false;
            }

            // Random.Range on ints excludes 120, so the roll is 0 to 119 and Index must be
            // positive. Example: roll 77 with Index 4 gives 1, so the pool root is "_ROOT_1".
            var index = Random.Range(0, 120) % loaderIndex.Index;
            _pool.Get(item, index, "_ROOT_" + index, _di, desctroyed);
            if (item.IsInclination)
            {
                Debug.LogFormat("Is Inclination");
            }            

            return true;
        }

        public void CreateMarker(PickableComponent pickable)
        {		
            // The marker carries the pickable's resource link as Uid, which OnUseSpecial later
            // matches against.
            var marker = new Marker
                         {
                             Uid = pickable.ResourceLink,
                             OffsetY = pickable.CompassOffset,
                             MarkerType = pickable.CompassType
                         };

            var mark = new GameObject("Marker");
            var pos = GetNewPosition(pickable.transform.position, false);
            // Only x comes from GetNewPosition; y is the pickable's own height and z is 0.
            mark.transform.position = new Vector3(pos.x, pickable.transform.position.y, 0);
            _markers.Add( marker, mark.transform);
            _listen.Dispatch( marker );
            // Assigning replaces any earlier DestroyEvent on this pickable.
            pickable.DestroyEvent = () => _unlisten.Dispatch( marker ); 
        }

        private Vector3 GetNewPosition(Vector3 pos, bool forMining)
        {       
            var min = 0f;
            // The side offset is rolled between 0 and the screen centre's x.
            var max = _caster.ScreenCenter().x;
            var offsetY = Math.Abs(_caster.transform.position.z - pos.z);
            // DeterminateSide gives the sign that places the offset left or right of the caster.
            var offsetX = _caster.transform.position.x + Util.DeterminateSide(false) * Random.Range(min, max);
            return new Vector3(offsetX, 0, offsetY);
        }

        private float GetPosition()
        {      
            // Maps progress to 0..1 before evaluating the curve. Example: maxY 1 and caster z 0.25
            // give (1 - 0.25) / 1 = 0.75.
            return _settings.Curve.Evaluate((_path.maxY - _caster.transform.position.z) / _path.maxY);
        }

        private float GetSpecialPosition()
        {     
            // Same mapping as GetPosition, but evaluated on SpecialCurve.
            return _settings.SpecialCurve.Evaluate((_path.maxY - _caster.transform.position.z) / _path.maxY);
        }
        
        #endregion

        
        
        public void Initialize()
        {
            GameObjectProxyHelper.Builded += OnInstantiate;
        }

        #region Nested

        /// <summary>
        /// How far ahead the spawn path runs.
        /// </summary>
        [Serializable]
        public class SpawnPath
        {
            /// <summary>
            /// Divisor in the progress mapping.
            /// </summary>
            public float maxY = 1;
        }

        private SpawnPath _path = new SpawnPath();

        /// <summary>
        /// One of the special items still to give, put on the scene.
        /// </summary>
        private void GetRandomSpecialItem()
        {
            // Integer Random.Range excludes Count, so the index stays in range; SpawnItem only
            // calls this when Count > 0.
            var uid = _specialItems[Random.Range(0, _specialItems.Count)];
            var item = _generator.Get(uid);
            // Passed as not for mining, matching the forced special spawn.
            if (item != null) InstantiateItem(item, false);
        }

        [Serializable]
        public class Settings
        {
            public AnimationCurve Curve, SpecialCurve;

            /// <summary>
            /// Ширина области спавна
            /// </summary>
            public float Width;
            
            /// <summary>
            /// Кол-во объектов для спавна на одном уровне для предмета не особенного
            /// </summary>
            public int MaxSpawnObjects;

            /// <summary>
            /// Область спавна не обычных предметов
            /// </summary>
            [Header("Interval")]
            public float Min;
            public float Max;

            /// <summary>
            /// Same inclusive float roll that SpawnItem uses for its interval.
            /// </summary>
            public float Next()
            {
                return Random.Range(Min, Max);
            }
        }

        

        #endregion
    }
}
