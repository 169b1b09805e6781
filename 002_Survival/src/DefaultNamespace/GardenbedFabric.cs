/*
 * Turns a bed description into rows of spawn points along x and hands them to the tick spawner,
 * which builds them over several frames. Create walks the bed's parts, chaining each part's start
 * x from the last point of the part before. Each part is queued as its own block, and its
 * completion runs the caller's callback and then saves. _objects is the list that is saved,
 * loaded, handed to the drop and armed for removal; Destroy arms objects so that their next hit
 * removes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Survival.Islands;
using ResOnIsland = Survival.Islands.ResOnIsland;
using Zenject;

namespace DefaultNamespace
{
    public partial class GardenbedFabric
    {
        /// <summary>
        /// One bed object: its object uid, world position, hit count and scene object, which is
        /// null for values read from the saver.
        /// </summary>
        public class Value
        {
            public string Uid;
            public Vector3 Position;
            public int BlowCount;
            public GameObject Object;
        }

        [Inject] private readonly GardenbedSaver _saver;
        [Inject] private readonly LocationSettings _mvSettings;
        [Inject] private readonly GardenbedDrop _gardenbedDrop;
        [Inject] private readonly GardenbedTickSpawner _gardenbedTickSpawner;
        
        /// <summary>
        /// Set by the latest Create and invoked once per part, so a bed with two parts calls it
        /// twice and saves twice.
        /// </summary>
        private Action _onCompleteCreate;
        private Action<float> _onCompleteAfterLoad;
        private List<Value> _objects = new List<Value>();
        
        public void Create(GardenbedDataValue dataValue, float fromX, Action onComplete, bool isStartGenerate)
        {
            _onCompleteCreate = onComplete;
            
            _objects = new List<Value>();
            for (int i = 0; i < dataValue.Parts.Count; i++)
            {
                GardebedPart item = dataValue.Parts[i];
                // fromX moves to the last point's x, which CreateRes has already pushed 3 away
                // from the axis, so with a last column at x 40 the next part starts at 43.
                List<GardenbedTickCreateValue> objs = CreateObjs(item.Value, fromX, dataValue.Width, i);

                _gardenbedTickSpawner.AddForCreate(objs, OnCompleteCreate, item.PerTick);
                fromX = objs[objs.Count - 1].Point.x;
            }
            
            if(isStartGenerate)
                CreateDrop();
        }

        private void OnCompleteCreate()
        {
            _onCompleteCreate?.Invoke();
            
            Save();
        }

        /// <summary>
        /// Builds columns 2 apart in x; within a column, points go 2 apart in z up to the part's
        /// far bound. Each object point is followed by an empty-uid point, for which the spawner
        /// makes a bare placeholder.
        /// </summary>
        private List<GardenbedTickCreateValue> CreateObjs(ObjWithQuantity obj, float fromX, int width, int part)
        {
            List<GardenbedTickCreateValue> res = new List<GardenbedTickCreateValue>();
            float x = fromX;
            float z = GetZFromPart(part);
            Vector2 sizes = GetSizePart(part);
            
            int i = 0;
            // x only grows when the current object has a NextObj, so the columns cover fromX
            // through fromX + width in steps of 2.
            while (x <= fromX + width)
            {
                while (z < sizes.y)
                {
                    GardenbedTickCreateValue value = CreateRes(obj.Uid, x, z);
                    res.Add(value);
                    
                    var nextObj = obj;
                    var nextX = x;
                    var nextZ = z;
                    
                    // After Quantity points the column either moves on to NextObj 2 further in z,
                    // or jumps to a random z in the part's range plus 2. Either way the empty-uid
                    // point then sits 2 to the right at the new z; otherwise nextX and nextZ still
                    // equal the spot just filled.
                    if(++i >= obj.Quantity)
                    {
                        if (!obj.NextObj.Uid.Equals(""))
                        {
                            z += 2f;
                            nextObj = obj.NextObj;
                        }
                        else
                        {
                            z = Mathf.Lerp(sizes.y, sizes.x, UnityEngine.Random.value) + 2f;   
                        }
                        
                        nextX += 2f;
                        nextZ = z;
                        
                        i = 0;
                    }
                        
                    z += 2f;
                    if (z >= sizes.y)
                        break;
                    
                    value = CreateRes("", nextX, nextZ);
                    res.Add(value);
                    
                    obj = nextObj;
                }

                // Every new column starts at a random z between the part's bounds, plus 2; for
                // part 1 that is 22 to 122.
                z = Mathf.Lerp(sizes.y, sizes.x, UnityEngine.Random.value) + 2f;
                
                if (obj.NextObj != null)
                {
                    x += 2f;
                    obj = obj.NextObj;
                }

                // A coin flip decides whether the next column uses this object or its NextObj.
                obj = Mathf.RoundToInt(UnityEngine.Random.value) == 1 ? obj.NextObj : obj;
            }

            return res;
        }

        private float GetZFromPart(int part)
        {
            // Part 0 lies on the negative z side and any other part on the positive side; part 0
            // starts at its own upper bound of -20, so its first column emits nothing.
            return (part == 0) ? -20 : 20;
        }

        private Vector2 GetSizePart(int part)
        {
            return (part == 0) ? new Vector2(-120, -20) : new Vector2(20, 120);
        }

        private GardenbedTickCreateValue CreateRes(string uid, float x, float z)
        {
            // The ray starts at height 10 and takes the first listed hit that is not a bridge. If
            // nothing matches, the default hit has no collider and the point stays at y 0.
            Vector3 point = GetRightPosition(x, z);
            point.y = 10;
            
            var startPoint = point;
            var result = UnityEngine.Physics.RaycastAll(startPoint, Vector3.down, int.MaxValue, GameLayers.Default).
                ToList().Find(child=> child.collider.GetComponent<IBridge>() == null);
            
            float y = 0;
            if(result.collider != null && result.collider.enabled)
                y = result.point.y;

            point.y = y;
            
            return new GardenbedTickCreateValue() { Uid = uid, Point = point };
        }
        
        private Vector3 GetRightPosition(float x, float z)
        {
            // Moves each coordinate 3 further from zero: x 5 becomes 8, x -5 becomes -8, and x 0
            // becomes -3.
            return new Vector3(x > 0 ? x + 3 : x - 3, 0, z > 0 ? z + 3 : z - 3);
        }

        /// <summary>
        /// Respawns the saved values 10 per tick as one block; the callback gets the x of the last
        /// object in the spawner's list.
        /// </summary>
        public void GenerateAfterLoad(Action<float> onComplete)
        {
            _onCompleteAfterLoad = onComplete;
            
            _objects = _saver.Load();
            _gardenbedTickSpawner.AddForCreate(ConvertAfterLoad(_objects), OnCompleteCreateAfterLoad, 10);
        }

        private void OnCompleteCreateAfterLoad()
        {
            _onCompleteAfterLoad?.Invoke(_gardenbedTickSpawner.Objects[_gardenbedTickSpawner.Objects.Count-1].Position.x);
        }

        public void DestroyAll()
        {
            // Unity destroys objects at the end of the frame, so RemoveAll here drops only entries
            // whose object was already null, such as loaded ones.
            foreach (var value in _objects) MonoBehaviour.Destroy(value.Object);

            _objects.RemoveAll(x => x.Object == null);
        }

        private void CreateDrop()
        {
            _gardenbedDrop.Create(_objects);
        }

        public void Save()
        {
            _saver.Save(_objects);
        }
        
        public bool Load()
        {
            _objects = _saver.Load();
            return true;
        }

        public void DestroyUnnecessary(float cutX)
        {
            // Arms every entry whose stored x is below cutX.
            List<Value> list = _objects.FindAll(x => x.Position.x < cutX);
            Destroy(list);
        }

        /// <summary>
        /// Each entry with a resource marker is subscribed to its next hit and gets BlowCount 10.
        /// If it has a rigidbody and ground within 100 units below, gravity is turned on when it
        /// sits above the nearest hit.
        /// </summary>
        public void Destroy(List<GardenbedFabric.Value> list)
        {
            foreach (var value in list)
            {
                if (value.Object == null || value.Object.GetComponent<ResOnIsland.ResComponentMarker>() == null)
                    continue;
                
                value.Object.GetComponent<ResOnIsland.ResComponentMarker>().OnResHit += OnResHit;
                value.BlowCount = 10;
                
                ResOnIsland.ResComponentMarker component = value.Object.GetComponent<ResOnIsland.ResComponentMarker>();
                if (component.Rb != null)
                {
                    Vector3 startPoint = value.Object.transform.position;
                    RaycastHit[] results = UnityEngine.Physics.RaycastAll(startPoint, Vector3.down, 100,
                                 GameLayers.Default | GameLayers.Obstacle);
                    if (results.Length == 0)
                        continue;

                    RaycastHit result = results.OrderBy(child => Vector3.Distance(startPoint, child.point)).First();
                    if (value.Object.transform.position.y > result.point.y)
                        component.Rb.useGravity = true;
                }
            }
        }

        private void OnResHit(ResOnIsland.ResComponentMarker res, int quantity)
        {
            // Unsubscribes first, so a resource reacts to only one hit. Objects with ExceptDespawn
            // are kept and re-enabled, with their ClutterDown turned off.
            res.OnResHit -= OnResHit;
            
            if(res.GetComponent<ExceptDespawn>() == null)
                MonoBehaviour.Destroy(res.gameObject);
            else
            {
                res.GetComponent<ExceptDespawn>().enabled = true;
                var clutter = res.GetComponent<WayPointItem.ClutterDown>();
                if (clutter != null)
                    clutter.enabled = false;
            }
        }

        public List<Value> GetAll()
        {
            // Returns the live list; Create and Load replace it with a new one.
            return _objects;
        }

        private List<GardenbedTickCreateValue> ConvertAfterLoad(List<Value> values)
        {
            // Uid and position are kept; BlowCount and the scene object are not carried into the
            // spawn data.
            return values.Select(x => new GardenbedTickCreateValue() { Uid = x.Uid, Point = x.Position }).ToList();
        }
    }
}
