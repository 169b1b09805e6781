/*
 * Spawns queued points across frames, one block at a time. AddForCreate enqueues a block; Tick
 * picks the current block, creates up to its per-tick count, and once the block is empty starts a
 * new parent view, runs the block's completion and moves to the next block. Each spawn
 * instantiates the uid's prefab (or a bare placeholder for an empty uid), registers wink markers,
 * parents it under the current view, records a value and runs the place check. Objects collects
 * every spawned object that has a uid, across all blocks.
 */
using System;
using System.Collections.Generic;
using Markers.WinkSystem;
using Gardenbed.GardenbedMarkerActions;
using Survival.Islands;
using Zenject;
using UnityEngine;

namespace DefaultNamespace
{
    public class GardenbedTickSpawner : ITickable
    {
        public List<GardenbedFabric.Value> Objects
        {
            get
            {
                return _objects;
            }
        }
        
        [Inject] private readonly GardenbedObjectsData _gardenbedObjectsData;
        [Inject] private readonly SceneMarkerSystem _sceneMarkerSystem;
        [Inject] private readonly GardenBedMarkerAction _markerActions;
        [Inject] private readonly PlaceChecker _placeChecker;

        private readonly Queue<GardenbedBlockQueue> _blocksQueue = new Queue<GardenbedBlockQueue>();
        private GardenbedBlockQueue _currentBlock;

        /// <summary>
        /// Parent for new spawns; it starts null, so the first block's objects sit at the scene
        /// root and each later block uses the view made when the previous block finished.
        /// </summary>
        private Transform _view;

        private readonly List<GardenbedFabric.Value> _objects = new List<GardenbedFabric.Value>();

        private void OnInstantCreate()
        {
            while (_blocksQueue.Count != 0)
            {
                _currentBlock = _blocksQueue.Dequeue();

                while (_currentBlock.Queue.Count != 0)
                    CreateNext();

                _view = GetView();

                _currentBlock.OnComplete();
            }
        }

        public void AddForCreate(List<GardenbedTickCreateValue> data, Action onComplete, int perTick = 1)
        {
            _blocksQueue.Enqueue(new GardenbedBlockQueue
            {
                Queue = new Queue<GardenbedTickCreateValue>(data), QuantityCreatePerTick = perTick, OnComplete = onComplete
            });
        }

        public void Tick()
        {
            if (_currentBlock == null && _blocksQueue.Count == 0)
                return;

            // With no current block, the next block starts on this tick.
            _currentBlock ??= _blocksQueue.Dequeue();

            for (int i = 0; i < _currentBlock.QuantityCreatePerTick; i++)
            {
                if (_currentBlock.Queue.Count != 0)
                {
                    // The event fires for every creation after the first in a tick, so 10 per tick
                    // with 10 items raises it 9 times; with 1 per tick it never fires.
                    if(i > 0)
                        GameEvents.GardenBedGenerationStarted.CallEvent();
                    
                    CreateNext();
                }
            }

            // Completion runs only on the tick the queue is empty, so a block built from an empty
            // list completes on its first tick.
            if (_currentBlock.Queue.Count != 0)
                return;

            _view = GetView();

            _currentBlock.OnComplete();

            // The next block is taken at once and starts filling on the next tick.
            _currentBlock = _blocksQueue.Count != 0 ? _blocksQueue.Dequeue() : null;
        }

        private void CreateNext()
        {
            var value = _currentBlock.Queue.Dequeue();
            // Creates the object, adds a marker for a non-empty uid, sets the parent, records it
            // with its world position, then runs the place check with the view's object or null.
            GameObject res = CreateRes(value.Uid, value.Point);

            if(!String.IsNullOrEmpty(value.Uid))
                CreateMarker(res, res.transform.position);

            res.transform.SetParent(_view);

            CreateDataObject(value.Uid, res);
            
            _placeChecker.CheckPointFraud(value.Point, res, _view != null ? _view.gameObject : null);
        }

        private GameObject CreateRes(string uid, Vector3 point)
        {
            GameObject res;

            if (!String.IsNullOrEmpty(uid))
            {
                var prefabName = _gardenbedObjectsData.Get(uid).PrefabName;
                res = ContextAccessor.Instance.Generate(prefabName);
                res.transform.position = point;
                // The integer overload of Random.Range excludes its max, giving a yaw of -180 to
                // 179 degrees.
                res.transform.rotation = Quaternion.Euler(0, UnityEngine.Random.Range(-180, 180), 0);
            }
            else
            {
                res = new GameObject("Tree spawn");
                res.transform.position = point;
            }

            return res;
        }

        private void CreateMarker(GameObject go, Vector3 position)
        {
            // Registers one front marker and three actions at the object's position. The static
            // Marker is overwritten on every call, so it holds the click action of the latest
            // object.
            _sceneMarkerSystem.RegisterMarker(go.transform, MarkerType.FrontWink, position, false);
            _sceneMarkerSystem.RegisterAction(go,
                MarkerAction.Instance(MarkerType.FrontWink, MarkerActionType.Click, position));
            _sceneMarkerSystem.RegisterAction(go,
                MarkerAction.Instance(MarkerType.BackWink, MarkerActionType.HangOut, position));
            _sceneMarkerSystem.RegisterAction(go,
                MarkerAction.Instance(MarkerType.BackWink, MarkerActionType.Click, position));
            GardenBedClickOnIslandWink.Marker = new MarkerAction(MarkerType.FrontWink, MarkerActionType.Click, position);
        }

        private Transform GetView()
        {
            // Named after the previous view's child count, e.g. 12 children gives gardenbed_12. It
            // copies the previous view's x; since the first view is made at the origin, views stay
            // at x 0 unless something moves one.
            GameObject go = new GameObject($"gardenbed_{_view?.childCount ?? 0}");

            if (_view != null)
                go.transform.position = new Vector3(_view.position.x, 0, 0);

            return go.transform;
        }

        private void CreateDataObject(string uid, GameObject res)
        {
            // Empty-uid placeholders are not recorded; recorded objects start with BlowCount 0.
            if (String.IsNullOrEmpty(uid))
                return;
            
            _objects.Add(new GardenbedFabric.Value()
            {
                Uid = uid,
                BlowCount = 0,
                Position = res.transform.position,
                Object = res.gameObject
            });
        }
    }
}
