/*
 * Spawns, restores and tracks the gatherable resource objects of one island, and turns player taps
 * on them into rewards, counter changes and saves. Create fills each environment placeholder with
 * a random number of ground-snapped resources or re-registers its saved children, then wires
 * scene-placed "existing" objects with markers and listener events; CreateTrees and
 * CreateResFromObjectsOnScene handle trees and scene objects the same way. Taps go through
 * PressOnObject and PressOnAnyMarker, which drive auto-move, while finished marker clicks come
 * back through ResourceClick and ExistingObjectClick callbacks into PressOnMarker and
 * PressOnExistingMarker. These grant items, adjust the static per-island counters and call
 * SaveRes. Spawned and existing objects each live in a set of collections that the code reads with
 * one shared index, so those sets must stay aligned; Destroy tears everything down and unlistens.
 */
using System.Collections.Generic;
using Acme.Cloud.DataService.Interfaces;
using DefaultNamespace;
using Markers.Signals;
using Containers.Controllers;
using DG.Tweening;
using Survival.Activities;
using Survival.Signals;
using Things.Models;
using Things.Enums;
using UnityEngine;
using Markers.Models;
using Survival.Islands.ResOnIsland.Model;
using Survival.Islands.Data;
using Survival.Islands.IslandDrop;
using Survival.Views;
using Survival.Drag.PlayerBackpacks;
using LoadLevelManager.Signals;
using Zenject;
using Acme;
using System.Linq;

namespace Survival.Islands.ResOnIsland
{
    public partial class SpawningResOnIslandManager
    {
        /// <summary>
        /// Data-service key under which SaveRes stages the snapshot of spawned resources; it is
        /// separate from the key below so the two snapshots do not overwrite each other.
        /// </summary>
        private const string SAVE_KEY = "saved.resonisland.with.timelive";
        private const string SAVE_EXISTING_KEY = "saved.resonisland.existing.with.timelive";

        /// <summary>
        /// Default stop distance for auto-move. GetDistanceForAutoMove returns either this value or
        /// the big-resource one, and both are 2, so the type it picks does not change the distance
        /// at present.
        /// </summary>
        private const float AUTO_MOVE_DISTANCE = 2f;
        public const float AUTO_MOVE_DISTANCE_FOR_BIG_RES = 2f;

        private static readonly ResType[] BIG_RES =
        {
            ResType.BigStones
        };

        /// <summary>
        /// Resource data source used throughout: it spawns prefabs, returns saved items per island
        /// key, supplies default click counts and records removed objects.
        /// </summary>
        private readonly ResOnIslandData _data;
        private readonly ListenMarker _listenMarker;
        private readonly UnlistenMarker _unlistenMarker;
        private readonly IDataService _dataService;
        private readonly UnloadLevel _unloadLevel;
        /// <summary>
        /// Invoked with a ThingUseClickData to play the tool-hit feedback at a resource's position,
        /// both on intermediate clicks and on the final one.
        /// </summary>
        private readonly PickaxeHit _pickaxeHit;
        /// <summary>
        /// Receives each single-unit Res that AddRes builds, which is how a harvested resource
        /// reaches the player's inventory.
        /// </summary>
        private readonly AddItemGroup _addItemGroup;
        private readonly AlertsShow _alertsShow;
        private readonly IslandContainersSaver _islandContainersSaver;
        /// <summary>
        /// Moves the player to a world position and calls the supplied callback on arrival;
        /// OnEndMove and the AddRes notification lambda are passed as that callback.
        /// </summary>
        private readonly Movement _movement;
        private readonly StackContainer _belt;
        private readonly PlayerBackpacksManager _playerBackpacksManager;
        /// <summary>
        /// Provides auto-move toward a tapped object (with a stop distance set first), a
        /// return-home move, and the ground ray used to find where to walk for chests.
        /// </summary>
        private readonly AutoMove _autoMove;
        private readonly ActivityController _activityController;
        /// <summary>
        /// Drop ledger with two parts: Data counts drops from spawned resources and ExistingData
        /// counts drops from scene-placed objects, and each part has its own add and subtract
        /// calls.
        /// </summary>
        private readonly IslandDropData _islandDropData;
        private readonly DestroyTimeStorage _destroyTimeStorage;

        /// <summary>
        /// Guards Unlisten so _unlistenMarker runs only while listening and the flag is cleared
        /// after it.
        /// </summary>
        private bool _isListen;

        /// <summary>
        /// Resource type and count for each spawned object, read with the same index as
        /// _resObjectsOnIsland, _markers and _clicks; LoadRes resets it to an empty list.
        /// </summary>
        private List<Res> _resources;

        /// <summary>
        /// Spawned resource objects of the current island. SaveRes writes their transforms, the
        /// overlap and duplicate handlers scan them, and Destroy kills their tweens before
        /// destroying them.
        /// </summary>
        private List<GameObject> _resObjectsOnIsland;
        private Marker[] _markers;
        /// <summary>
        /// Saved click count per spawned object index; CreateResMarker fills it from the save, and
        /// PressOnMarker grants the reward only when the value at the index is exactly 1.
        /// </summary>
        private int[] _clicks;
        /// <summary>
        /// Key of the current island, used for saved-item lookups and as the key into the static
        /// BushesChangeCounter, RumplesChangeCounter and BigStonesChangeCounter dictionaries.
        /// </summary>
        private string _islandIndex;
        /// <summary>
        /// Saved snapshot of spawned resources for this island; IsSaved decides whether
        /// placeholders with children are restored or sent to Respawn.
        /// </summary>
        private SavedResources _savedRes;

        private SavedResources _savedExistingRes;

        /// <summary>
        /// Scene-placed resource objects found by tag in Create; its index is shared with
        /// _markersForExisting, _clicksForExisting and _remainingResForExisting.
        /// </summary>
        private GameObject[] _resObjectsOnIslandExisting;
        private Marker[] _markersForExisting;

        private List<Res> _existingResources;

        private int[] _clicksForExisting;

        /// <summary>
        /// Remaining charges per existing object: set to 1 on registration, overwritten from
        /// EnvironmentChecker in CreateResExistingMarker and reduced by 3 or 5 in
        /// RespawnExistingObject.
        /// </summary>
        private int[] _remainingResForExisting;
        /// <summary>
        /// Set in OpenExistingMarker for bush and rumple props and cleared by OnEndMove when the
        /// walk ends.
        /// </summary>
        private bool _isAnimation;

        /// <summary>
        /// Per-type count of created resources. GetCurrentAmountCreatedRes adds a missing type with
        /// Amount 0, while the increment, subtract, excess and tree helpers expect the entry to
        /// exist already.
        /// </summary>
        private List<IslandDropModel.EnvieronmentRes> _countCreatedRes;

        /// <summary>
        /// Target container for the harvest notification shown by AddRes; it always returns the
        /// belt.
        /// </summary>
        private StackContainer GetContainer()
        {
            return _belt;
        }

        /// <summary>
        /// Builds the island's resources from the environment placeholders: empty placeholders are
        /// filled freshly, placeholders with children are restored from the save, and then
        /// scene-placed objects are registered as existing resources. It must run before any tap
        /// handler, because those read the collections it fills.
        /// </summary>
        public void Create(IslandModel island, EnvironmentModel places)
        {
            // Cleared on every call so types registered for a previous island do not shift the
            // indexes used by PressOnObject.
            _existingResources = new List<Res>();

            _savedRes = _data.GetSavedResItems(island.Data.Key);
            _savedExistingRes = _data.GetSavedExistingResItems(island.Data.Key);
            _islandIndex = island.Data.Key;

            // Marker index passed to CreateResMarker. It grows once per resource config, not per
            // object, so every object of one config shares an index. It is not reset after an
            // empty placeholder (that branch continues past the reset below), so configs across
            // empty places number 0, 1, 2 and so on.
            var resCount = 0;

            foreach (var place in places.Data)
            {
                // Ends placeholder processing once resCount reaches the number of places. For
                // example, with 3 places, if the first place is empty and has 3 configs, resCount
                // is 3 afterwards and the other places are never visited.
                if (resCount >= places.Data.Count)
                    break;

                var key = place.Index;
                var config = island.Data.PlaceholdersType.GetPlaceholderById(key);
                var res = config.Resources;

                // A placeholder with no children has never been filled, so resources are spawned
                // from scratch; one with children is handled by the saved-state path below.
                if (place.PlaceObject.transform.childCount == 0)
                {
                    for (var index = 0; index < res.Length; index++)
                    {
                        var r = res[index];
                        // MinMax<int> selects Unity's integer Random.Range, whose upper bound is
                        // exclusive: Min 2 and Max 5 yields 2, 3 or 4 objects, and equal bounds
                        // yield exactly Min.
                        float count = Random.Range(r.Count.Min, r.Count.Max);

                        for (var i = 0; i < count; i++)
                        {
                            Transform parent = place.PlaceObject.transform;

                            // Once an object has been spawned under the placeholder it has a
                            // child, so from then on the first child serves as parent and as the
                            // origin for the random offset.
                            if (place.PlaceObject.transform.childCount != 0)
                            {
                                parent = place.PlaceObject.transform.GetChild(0);
                            }

                            var position = parent.position + RandomPosition(15f, 25f, parent);
                            var resObject = CreateResOnPlace(parent, r);
                            resObject.transform.position = position;

                            // Objects whose local height ends below 1.5 are left as spawned, with
                            // no ground snapping and no marker.
                            if (resObject.transform.localPosition.y < 1.5f)
                                continue;

                            // Casts straight down from the offset position for up to 50 units and
                            // puts the object on the first collider hit; without a hit the object
                            // is destroyed and skipped.
                            RaycastHit hit;
                            Ray ray = new Ray(resObject.transform.position, Vector3.down);

                            if (Physics.Raycast(ray, out hit, 50))
                            {
                                resObject.transform.position = hit.point;
                            }
                            else
                            {
                                Object.Destroy(resObject);
                                continue;
                            }

                            // A grounded position of exactly the world origin counts as a failed
                            // placement and the object is discarded.
                            if (resObject.transform.position == Vector3.zero)
                            {
                                Object.Destroy(resObject);
                                continue;
                            }

                            // Gives these types a random yaw. The added integer can be up to 49999
                            // degrees, but only its remainder modulo 360 has any visible effect.
                            if (r.Type == ResType.Bushe ||
                                r.Type == ResType.Rumple ||
                                r.Type == ResType.Rock ||
                                r.Type == ResType.Branches ||
                                r.Type == ResType.BigTree ||
                                r.Type == ResType.Tree
                            )
                                resObject.transform.localEulerAngles = new Vector3(0,
                                    resObject.transform.localEulerAngles.y + Random.Range(0, 50000), 0);

                            // Only NewBerry gets extra placement work here; the Chest, Tree and
                            // BigTree cases do nothing.
                            switch (r.Type)
                            {
                                case ResType.Chest:
                                    break;
                                case ResType.Tree:
                                    break;
                                case ResType.BigTree:
                                    break;
                                case ResType.NewBerry:
                                    // Starts from a small jitter of up to 0.2 on X and Z, then
                                    // makes up to five box checks at the placeholder position.
                                    // Each hit replaces the offset with a wider one of up to 3;
                                    // the first free box keeps the current offset.
                                    var randomOffsetPosition = new Vector3(Random.Range(-0.2f, 0.2f), 0f,
                                        Random.Range(-0.2f, 0.2f));
                                    Collider colliderSelectedObject = resObject.GetComponent<Collider>();

                                    for (int j = 0; j < 5; j++)
                                    {
                                        // Physics.CheckBox takes half extents, so the probe is 2
                                        // by 2 on the ground and twice the collider's height tall.
                                        if (Physics.CheckBox(place.PlaceObject.transform.position +
                                                             randomOffsetPosition, new Vector3(1, colliderSelectedObject.bounds.size.y, 1),
                                                        Quaternion.identity))
                                        {
                                            randomOffsetPosition = new Vector3(Random.Range(-3f, 3f), 0f,
                                                Random.Range(-3f, 3f));
                                        }
                                        else
                                        {
                                            break;
                                        }

                                    }

                                    // The offset is applied to each child rather than the root, so
                                    // the root transform, which the marker and save use, keeps its
                                    // grounded position.
                                    for (int j = 0; j < resObject.transform.childCount; j++)
                                    {
                                        resObject.transform.GetChild(j).transform.position += randomOffsetPosition;
                                    }

                                    // The collider is enabled only after the children have moved,
                                    // so the earlier box checks are not hit by this berry's own
                                    // collider.
                                    colliderSelectedObject.enabled = true;
                                    break;
                            }

                            // Registers the click marker for this object under the config's shared
                            // index.
                            CreateResMarker(resObject, resCount);
                        }

                        resCount++;
                    }

                    continue;
                }

                // A placeholder with children but no saved snapshot is counted and handed to
                // Respawn, which only logs.
                if (!_savedRes.IsSaved)
                {
                    resCount++;

                    Respawn();
                    continue;
                }

                List<ResComponentMarker> savedRes = new List<ResComponentMarker>();
                for (var index = 0; index < res.Length; index++)
                {
                    var r = res[index];
                    List<GameObject> objects = new List<GameObject>();

                    var existedObjectsSize = 0;

                    // Re-read for each config so objects created by an earlier config of the same
                    // placeholder are seen too.
                    savedRes = GetResComponents(place.PlaceObject.transform).ToList();

                    // Only berry configs count existing berry children; for any other config
                    // existedObjectsSize stays 0.
                    if (r.Type == ResType.Berry || r.Type == ResType.BerryGreen ||
                        r.Type == ResType.BerryRed)
                    {
                        for (var i = 0; i < savedRes.Count; i++)
                        {
                            if (savedRes[i].Type == ResType.Berry || savedRes[i].Type == ResType.BerryGreen ||
                                savedRes[i].Type == ResType.BerryRed)
                            {
                                objects.Add(savedRes[i].gameObject);
                                existedObjectsSize++;
                            }
                        }
                    }

                    float count = Random.Range(r.Count.Min, r.Count.Max);

                    // With whole-number counts this is true only when the target exceeds the
                    // berries already present. The loop below stops at whichever comes first,
                    // count minus existing or existing: for a target of 5 with 2 existing, i runs
                    // 0 and 1 and two berries are added.
                    if (count - 0.5f > existedObjectsSize)
                    {
                        for (var i = 0; i < count - existedObjectsSize; i++)
                        {
                            if (i == existedObjectsSize)
                                break;

                            // Refills are positioned from the placeholder itself, not from its
                            // first child as in the fresh-spawn path.
                            var position = place.PlaceObject.transform.position +
                                           RandomPosition(15f, 25f, place.PlaceObject.transform);
                            var myRes = CreateResOnPlace(place.PlaceObject.transform, r);
                            myRes.transform.position = position;

                            RaycastHit hit;
                            Ray ray = new Ray(myRes.transform.position, Vector3.down);

                            if (Physics.Raycast(ray, out hit, 50))
                            {
                                myRes.transform.position = hit.point;
                            }
                            else
                            {
                                Object.Destroy(myRes);
                                continue;
                            }

                            if (myRes.transform.position == Vector3.zero)
                            {
                                Object.Destroy(myRes);
                                continue;
                            }

                            // Applies rotation or berry offset and registers the marker, using the
                            // placeholder's resCount as index.
                            OveralTransform(r, myRes, objects, resCount);
                        }
                    }
                    else
                    {
                        // When no refill is needed, tree children are added to the collected berry
                        // objects, and every object in the list gets a marker under this config's
                        // index.
                        if (r.Type == ResType.BigTree || r.Type == ResType.Tree)
                        {
                            for (var i = 0; i < savedRes.Count; i++)
                            {
                                if (savedRes[i].Type == ResType.BigTree || savedRes[i].Type == ResType.Tree)
                                {
                                    objects.Add(savedRes[i].gameObject);
                                }
                            }
                        }


                        foreach (var resObject in objects)
                            CreateResMarker(resObject, resCount);
                    }
                }

                // Second pass over the same configs: collected objects found too close to a
                // spawned resource by CheckOverlayWithRes are dropped back onto the ground below
                // them.
                foreach (var r in res)
                {
                    List<GameObject> objects = new List<GameObject>();

                    var existedObjectsSize = 0;

                    savedRes = GetResComponents(place.PlaceObject.transform).ToList();

                    if (r.Type == ResType.Berry || r.Type == ResType.BerryGreen ||
                        r.Type == ResType.BerryRed)
                    {
                        for (var i = 0; i < savedRes.Count; i++)
                        {
                            if (savedRes[i].Type == ResType.Berry || savedRes[i].Type == ResType.BerryGreen ||
                                savedRes[i].Type == ResType.BerryRed)
                            {
                                objects.Add(savedRes[i].gameObject);
                                existedObjectsSize++;
                            }
                        }
                    }

                    // existedObjectsSize grows only for berry configs, so the loops in all three
                    // branches run only for those, and each branch performs the same regrounding.
                    if ((r.Type == ResType.Bushe || r.Type == ResType.Berry) && existedObjectsSize > 0)
                    {
                        for (var index = 0; index < existedObjectsSize; index++)
                        {
                            var resBush = objects[index];

                            if (CheckOverlayWithRes(resBush))
                            {
                                RaycastHit hit;
                                Ray ray = new Ray(resBush.transform.position, Vector3.down);
                                // Shows the downward probe in the Scene view for 100 seconds while
                                // debugging.
                                Debug.DrawRay(resBush.transform.position, Vector3.down, Color.yellow, 100);

                                if (Physics.Raycast(ray, out hit, 50))
                                {
                                    resBush.transform.position = hit.point;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (r.Type == ResType.Rumple)
                        {
                            for (var index = 0; index < existedObjectsSize; index++)
                            {
                                var resBush = objects[index];

                                if (CheckOverlayWithRes(resBush))
                                {
                                    Ray ray = new Ray(resBush.transform.position, Vector3.down);
                                    Debug.DrawRay(resBush.transform.position, Vector3.down, Color.yellow, 100);

                                    RaycastHit hit;
                                    if (Physics.Raycast(ray, out hit, 50))
                                    {
                                        resBush.transform.position = hit.point;
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (var index = 0; index < existedObjectsSize; index++)
                            {
                                var resBush = objects[index];

                                if (CheckOverlayWithRes(resBush))
                                {
                                    RaycastHit hit;
                                    Ray ray = new Ray(resBush.transform.position, Vector3.down);
                                    Debug.DrawRay(resBush.transform.position, Vector3.down, Color.yellow, 100);

                                    if (Physics.Raycast(ray, out hit, 50))
                                    {
                                        resBush.transform.position = hit.point;
                                    }
                                }
                            }
                        }
                    }
                }

                // After a restored placeholder, marker indexes start again at 0 for the next one.
                resCount = 0;
            }

            // When the island has saved existing-object data, every object tagged "Res" in the
            // scene is registered, and the four arrays below are sized so that slot i always
            // refers to the same object.
            if (_data.GetExistingSaved(island.Data.Key))
            {
                _resObjectsOnIslandExisting = GameObject.FindGameObjectsWithTag("Res");
                _markersForExisting = new Marker[_resObjectsOnIslandExisting.Length];

                _clicksForExisting = new int[_resObjectsOnIslandExisting.Length];
                _remainingResForExisting = new int[_resObjectsOnIslandExisting.Length];

                Debug.Log("スライム :" + _resObjectsOnIslandExisting.Length);

                for (int i = 0; i <= _resObjectsOnIslandExisting.Length - 1; i++)
                {
                    if (_resObjectsOnIslandExisting[i] == _resObjectsOnIslandExisting[i].Instantiated())
                        continue;

                    var obj = _resObjectsOnIslandExisting[i];

                    // Attaches a collider listener whose events report overlapping and duplicate
                    // colliders to the removal handlers. Removing each handler before adding it
                    // keeps exactly one subscription per handler.
                    ResColliderListener listener = obj.AddComponent<ResColliderListener>();
                    listener.CreateCollider();
                    listener.GoIgnore -= DeleteOverlayWithRes;
                    listener.GoIgnore += DeleteOverlayWithRes;
                    listener.GoDeleteDeplicate -= DeleteDublicate;
                    listener.GoDeleteDeplicate += DeleteDublicate;

                    // Objects flagged for destruction by their listener get no type entry, marker
                    // or click data.
                    if (listener.DestroyRes)
                        continue;

                    // Records the object as a single-unit resource of the type its listener
                    // reports.
                    _existingResources.Add(new Res
                    {
                        Type = listener.Type,
                        Count = new MinMax<int>
                        {
                            Min = 1,
                            Max = 1
                        }
                    });

                    _remainingResForExisting[i] = 1;

                    // When the listener raises FindByIndex, CreateResExistingMarker builds the
                    // click for this object.
                    listener.FindByIndex -= CreateResExistingMarker;
                    listener.FindByIndex += CreateResExistingMarker;

                    // The Marker starts listening, and TouchDown is removed before it is added so
                    // exactly one OnTouchDown handler stays attached.
                    _markersForExisting[i] = obj.AddComponent<Marker>();
                    _markersForExisting[i].Listen();
                    _markersForExisting[i].TouchDown -= OnTouchDown;
                    // The click count kept for this object is keyed by its name.
                    _clicksForExisting[i] = _data.InitializeObjectDestroy(obj.name);

                    _markersForExisting[i].TouchDown += OnTouchDown;
                }
            }
            else
            {
                // Without saved existing data, all untagged scene objects are scanned. Those
                // without a Collider are kept only when they are Itemable selectable objects of
                // item type 10 (registered as Tree) or 11 (registered as BigTree); every other
                // collider-less object is removed from the array.
                _resObjectsOnIslandExisting = GameObject.FindGameObjectsWithTag("Untagged");
                _markersForExisting = new Marker[_resObjectsOnIslandExisting.Length];

                for (int i = 0; i <= _resObjectsOnIslandExisting.Length - 1; i++)
                {
                    var obj = _resObjectsOnIslandExisting[i];

                    if (obj.GetComponent<Collider>() == null)
                    {
                        if (obj.GetComponent<SelectableObject>() != null)
                        {
                            if (Object.Equals(obj.layer, LayerMask.NameToLayer("Itemable")))
                            {
                                switch (obj.GetComponent<SelectableObject>().ItemableData.Model.Data.Type.Value)
                                {
                                    case 10:
                                        _existingResources.Add(new Res
                                        {
                                            Type = ResType.Tree,
                                            Count = new MinMax<int>
                                            {
                                                Min = 1,
                                                Max = 1
                                            }
                                        });

                                        // A tree without CameraMarkersListener still gets its type
                                        // recorded but no events are wired.
                                        if (Object.Equals(obj.GetComponent<CameraMarkersListener>(), null))
                                        {
                                            continue;
                                        }

                                        obj.GetComponent<CameraMarkersListener>().GoIgnore -= DeleteOverlayWithRes;
                                        obj.GetComponent<CameraMarkersListener>().GoIgnore += DeleteOverlayWithRes;
                                        obj.GetComponent<CameraMarkersListener>().GoDeleteDeplicate -= DeleteDublicate;
                                        obj.GetComponent<CameraMarkersListener>().GoDeleteDeplicate += DeleteDublicate;

                                        _remainingResForExisting[i] = 1;

                                        // The listener's FilterCheck event is routed to
                                        // CreateResExistingMarker, as FindByIndex is in the saved
                                        // branch.
                                        obj.GetComponent<CameraMarkersListener>().FilterCheck -= CreateResExistingMarker;
                                        obj.GetComponent<CameraMarkersListener>().FilterCheck += CreateResExistingMarker;

                                        continue;
                                    case 11:
                                        _existingResources.Add(new Res
                                        {
                                            Type = ResType.BigTree,
                                            Count = new MinMax<int>
                                            {
                                                Min = 1,
                                                Max = 1
                                            }
                                        });

                                        if (Object.Equals(obj.GetComponent<CameraMarkersListener>(), null))
                                        {
                                            continue;
                                        }

                                        obj.GetComponent<CameraMarkersListener>().GoIgnore -= DeleteOverlayWithRes;
                                        obj.GetComponent<CameraMarkersListener>().GoIgnore += DeleteOverlayWithRes;
                                        obj.GetComponent<CameraMarkersListener>().GoDeleteDeplicate -= DeleteDublicate;
                                        obj.GetComponent<CameraMarkersListener>().GoDeleteDeplicate += DeleteDublicate;

                                        _remainingResForExisting[i] = 1;

                                        obj.GetComponent<CameraMarkersListener>().FilterCheck -= CreateResExistingMarker;
                                        obj.GetComponent<CameraMarkersListener>().FilterCheck += CreateResExistingMarker;

                                        continue;
                                    default:
                                        // Remove returns a new array without the object and it
                                        // replaces the field.
                                        _resObjectsOnIslandExisting = _resObjectsOnIslandExisting.Remove(obj);
                                        continue;
                                }
                            }

                            _resObjectsOnIslandExisting = _resObjectsOnIslandExisting.Remove(obj);

                            continue;
                        }

                        _resObjectsOnIslandExisting = _resObjectsOnIslandExisting.Remove(obj);
                        continue;
                    }

                    // Untagged objects that have a Collider get a listening Marker that reports
                    // touches to OnTouchDown.
                    _markersForExisting[i] = obj.AddComponent<Marker>();
                    _markersForExisting[i].Listen();
                    _markersForExisting[i].TouchDown -= OnTouchDown;

                    _markersForExisting[i].TouchDown += OnTouchDown;
                }
            }
        }

        /// <summary>
        /// Shared finishing step for refilled resources: random yaw for bushes, rocks and trees, a
        /// free-spot search for Berry, then marker registration under resCount. Its yaw list leaves
        /// out Rumple and Branches, unlike the fresh-spawn path.
        /// </summary>
        private void OveralTransform(Res r, GameObject myRes, List<GameObject> objects, int resCount)
        {
            if (r.Type == ResType.Bushe ||
                r.Type == ResType.Rock ||
                r.Type == ResType.BigTree ||
                r.Type == ResType.Tree
            )
                myRes.transform.localEulerAngles = new Vector3(0,
                    myRes.transform.localEulerAngles.y + Random.Range(0, 50000), 0);

            if (r.Type == ResType.Berry)
            {
                var randomOffsetPosition = new Vector3(Random.Range(-0.2f, 0.2f), 0f, Random.Range(-0.2f, 0.2f));
                Collider colliderSelectedObject = myRes.GetComponent<Collider>();

                // The number of box-check attempts equals the object's child count, so a berry
                // with no children keeps its first small jitter with no check.
                for (int i = 0; i < myRes.transform.childCount; i++)
                {
                    if (Physics.CheckBox(myRes.transform.position + randomOffsetPosition, new Vector3(1, colliderSelectedObject.bounds.size.y, 1),
                            Quaternion.identity))
                    {
                        randomOffsetPosition = new Vector3(Random.Range(-3f, 3f), 0f,
                            Random.Range(-3f, 3f));
                    }
                    else
                    {
                        break;
                    }
                }

                for (int i = 0; i < myRes.transform.childCount; i++)
                {
                    myRes.transform.GetChild(i).transform.position += randomOffsetPosition;
                }

                colliderSelectedObject.enabled = true;
            }

            CreateResMarker(myRes, resCount);
        }

        /// <summary>
        /// Only logs a marker line; every respawn path in this class goes through here.
        /// </summary>
        private void Respawn()
        {
            Debug.Log("スライム");
        }

        /// <summary>
        /// Spawns the prefab for the type through the data source under the given place. A non-zero
        /// Res.Position is used as local position, because zero means no position is set. Trees get
        /// a whole-degree yaw from 0 to 359. Callers set the world position afterwards, which
        /// replaces the local position.
        /// </summary>
        private GameObject CreateResOnPlace(Transform place, Res res)
        {
            var obj = _data.Spawn(res.Type, place);

            if (res.Position != Vector3.zero)
                obj.transform.localPosition = res.Position;

            switch (res.Type)
            {
                case ResType.Tree:
                case ResType.BigTree:
                    obj.transform.localRotation = Quaternion.Euler(0, Random.Range(0, 360), 0);
                    break;
            }

            return obj;
        }

        /// <summary>
        /// Unity's GetComponentsInChildren also checks the parent itself and by default skips
        /// inactive objects.
        /// </summary>
        private ResComponentMarker[] GetResComponents(Transform parent)
        {
            return parent.GetComponentsInChildren<ResComponentMarker>();
        }

        /// <summary>
        /// Tree-only version of Create's placeholder pass: Tree configs are spawned or restored,
        /// each tree is detached from its placeholder, and it is passed to the island tab's
        /// CreateTreeMarker. It does not touch existing scene objects.
        /// </summary>
        public void CreateTrees(IslandModel model, EnvironmentModel environmentModel, Vector3 islandCenter)
        {
            _savedRes = _data.GetSavedResItems(model.Data.Key);

            _islandIndex = model.Data.Key;
            var resourcePlaces = environmentModel.Data;
            var resources = model.Data.PlaceholdersType;

            foreach (var place in resourcePlaces)
            {
                var resID = place.Index;
                var config = resources.GetPlaceholderById(resID);
                var res = config.Resources;

                if (place.PlaceObject.transform.childCount == 0)
                {
                    for (var index = 0; index < res.Length; index++)
                    {
                        var r = res[index];

                        if (r.Type != ResType.Tree)
                            continue;

                        // Integer Random.Range with exclusive upper bound, as in Create.
                        float count = Random.Range(r.Count.Min, r.Count.Max);

                        for (var i = 0; i < count; i++)
                        {
                            Transform parent = place.PlaceObject.transform;
                            if (place.PlaceObject.transform.childCount != 0)
                            {
                                parent = place.PlaceObject.transform.GetChild(0);
                            }

                            var position = parent.position +
                                           RandomPosition(15f, 25f, parent);
                            var resObject = CreateResOnPlace(parent, r);
                            resObject.transform.position = position;

                            RaycastHit hit;
                            Ray ray = new Ray(resObject.transform.position, Vector3.down);

                            if (Physics.Raycast(ray, out hit, 50))
                            {
                                resObject.transform.position = hit.point;
                            }
                            else
                            {
                                Object.Destroy(resObject);
                                continue;
                            }

                            if (resObject.transform.position == Vector3.zero)
                            {
                                Object.Destroy(resObject);
                                continue;
                            }

                            if (r.Type == ResType.Bushe ||
                                r.Type == ResType.Rumple ||
                                r.Type == ResType.Rock ||
                                r.Type == ResType.Branches ||
                                r.Type == ResType.BigTree ||
                                r.Type == ResType.Tree
                            )
                                resObject.transform.localEulerAngles = new Vector3(0,
                                    resObject.transform.localEulerAngles.y + Random.Range(0, 50000), 0);


                            switch (r.Type)
                            {
                                case ResType.Chest:
                                    break;
                                case ResType.Tree:
                                    break;
                                case ResType.BigTree:
                                    break;
                                case ResType.NewBerry:

                                    var randomOffsetPosition = new Vector3(Random.Range(-0.2f, 0.2f), 0f,
                                        Random.Range(-0.2f, 0.2f));
                                    Collider colliderSelectedObject = resObject.GetComponent<Collider>();

                                    for (int j = 0; j < 5; j++)
                                    {
                                        if (Physics.CheckBox(place.PlaceObject.transform.position + randomOffsetPosition, new Vector3(1,colliderSelectedObject.bounds.size.y,1),
                                                Quaternion.identity))
                                        {
                                            randomOffsetPosition = new Vector3(Random.Range(-3f, 3f), 0f,
                                                Random.Range(-3f, 3f));
                                        }
                                        else
                                        {
                                            break;
                                        }

                                    }

                                    for (int j = 0; j < resObject.transform.childCount; j++)
                                    {
                                        resObject.transform.GetChild(j).transform.position += randomOffsetPosition;
                                    }

                                    colliderSelectedObject.enabled = true;
                                    break;
                            }

                            // Setting the parent to null keeps the world position, so the grounded
                            // placement survives the detach.
                            resObject.transform.parent = null;

                            // Looks on the placeholder and its ancestors for the IslandTab that
                            // owns the tree markers.
                            place.PlaceObject.GetComponentInParent<IslandTab>().CreateTreeMarker(resObject);
                        }
                    }

                    continue;
                }

                // Without a saved snapshot, placeholders that already have children are left to
                // Respawn.
                if (!_savedRes.IsSaved)
                {
                    Respawn();
                    continue;
                }

                foreach (var r in res)
                {
                    if (r.Type != ResType.Tree)
                        continue;

                    List<GameObject> objects = new List<GameObject>();
                    List<ResComponentMarker> savedRes = new List<ResComponentMarker>();

                    var existedObjectsSize = 0;

                    savedRes = GetResComponents(place.PlaceObject.transform).ToList();

                    if (r.Type == ResType.Tree)
                    {
                        for (var i = 0; i < savedRes.Count; i++)
                        {
                            if (savedRes[i].Type == ResType.Tree)
                            {
                                objects.Add(savedRes[i].gameObject);
                                existedObjectsSize++;
                            }
                        }
                    }
                    else
                    {
                        continue;
                    }

                    float count = Random.Range(r.Count.Min, r.Count.Max);

                    // Same refill rule as Create: it fills only when the target exceeds the trees
                    // already under the placeholder.
                    if (count - 0.5f > existedObjectsSize)
                    {
                        for (var i = 0; i < count - existedObjectsSize; i++)
                        {
                            if (i == existedObjectsSize)
                                break;

                            Transform parent = place.PlaceObject.transform;
                            if (place.PlaceObject.transform.childCount != 0)
                            {
                                parent = place.PlaceObject.transform.GetChild(0);
                            }

                            var position = parent.position +
                                           RandomPosition(15f, 25f, parent);
                            var myRes = CreateResOnPlace(parent, r);
                            myRes.transform.position = position;

                            RaycastHit hit;
                            Ray ray = new Ray(myRes.transform.position, Vector3.down);

                            if (Physics.Raycast(ray, out hit, 50))
                            {
                                myRes.transform.position = hit.point;
                            }
                            else
                            {
                                Object.Destroy(myRes);
                                continue;
                            }

                            if (myRes.transform.position == Vector3.zero)
                            {
                                Object.Destroy(myRes);
                                continue;
                            }

                            // Here the loop counter i is used as marker index, so refilled trees
                            // get indexes 0, 1, … within each placeholder.
                            OveralTransform(r, myRes, objects, i);

                            myRes.transform.parent = null;
                            place.PlaceObject.GetComponentInParent<IslandTab>().CreateTreeMarker(myRes);

                            // Turns the refilled tree into a selectable scene object: unit scale,
                            // Selectable layer, untagged, and the camera and selectable marker
                            // components.
                            myRes.transform.localScale = new Vector3(1, 1, 1);
                            myRes.layer = LayerMask.NameToLayer("Selectable");
                            myRes.tag = "Untagged";
                            myRes.AddComponent<CameraMarkersListener>();
                            myRes.AddComponent<MarkersForSelectableObject>();

                            // Billboard children are removed from refilled trees.
                            for (int j = 0; j < myRes.transform.childCount; j++)
                            {
                                if (myRes.transform.GetChild(j).CompareTag(
                                        "Billboard"))
                                {
                                    Object.Destroy(myRes.transform.GetChild(j).gameObject);
                                }

                                if (i == count - existedObjectsSize)
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // When no refill is needed, the saved tree children are detached, given
                        // tree markers and fitted with the same two marker components.
                        for (var i = 0; i < savedRes.Count; i++)
                        {
                            if (savedRes[i].Type == ResType.Tree)
                            {
                                objects.Add(savedRes[i].gameObject);
                            }
                        }

                        foreach (var resObject in objects)
                        {
                            resObject.transform.parent = null;
                            place.PlaceObject.GetComponentInParent<IslandTab>().CreateTreeMarker(resObject);
                            resObject.AddComponent<CameraMarkersListener>();
                            resObject.AddComponent<MarkersForSelectableObject>();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fits scene objects with marker listeners, except on islands "1" to "4", where it returns
        /// at once. It scans all untagged objects and sorts them by whether they have a
        /// CapsuleCollider.
        /// </summary>
        public void CreateResFromObjectsOnScene(string islandIndex, Vector3 islandCenter)
        {
            if (islandIndex == "1" ||
                islandIndex == "2" ||
                islandIndex == "3" ||
                islandIndex == "4")
            {
                return;
            }

            var objects = GameObject.FindGameObjectsWithTag("Untagged");

            for (var i = 0; i <= objects.Length - 1; i++)
            {
                var obj = objects[i];

                if (obj.GetComponent<CapsuleCollider>() != null)
                {
                    // If an object already carries any of the three listener types, the whole scan
                    // ends, so the remaining objects in the array are not processed.
                    if (GoSearch(obj.transform, typeof(CameraMarkersListener), typeof(RightClickMarkersListener),
                            typeof(LeftClickMarkersListener)))
                    {
                        return;
                    }

                    if (Object.Equals(obj.layer, LayerMask.NameToLayer("Selectable")))
                    {
                        // Selectable item type 19 gets a right-click listener and type 20 a
                        // left-click listener, each wired to the overlap and duplicate handlers.
                        // Any other type falls through to a plain CameraMarkersListener.
                        switch (obj.GetComponent<SelectableObject>().ItemableData.Model.Data.Type.Value)
                        {
                            case 19:
                            {
                                var listener = obj.AddComponent<RightClickMarkersListener>();
                                listener.CreateCollider();
                                listener.GoIgnore -= DeleteOverlayWithRes;
                                listener.GoIgnore += DeleteOverlayWithRes;
                                listener.GoDeleteDeplicate -= DeleteDublicate;
                                listener.GoDeleteDeplicate += DeleteDublicate;

                                continue;
                            }
                            case 20:
                            {
                                var listener = obj.AddComponent<LeftClickMarkersListener>();
                                listener.CreateCollider();
                                listener.GoIgnore -= DeleteOverlayWithRes;
                                listener.GoIgnore += DeleteOverlayWithRes;
                                listener.GoDeleteDeplicate -= DeleteDublicate;
                                listener.GoDeleteDeplicate += DeleteDublicate;

                                continue;
                            }
                        }
                    }

                    obj.AddComponent<CameraMarkersListener>();
                    continue;
                }

                // Objects without a CapsuleCollider are handled only when on the Selectable layer
                // with item type 10 or 11.
                if (!Object.Equals(obj.layer, LayerMask.NameToLayer("Selectable")))
                    continue;

                switch (obj.GetComponent<SelectableObject>().ItemableData.Model.Data.Type.Value)
                {
                    case 10 or 11:
                        break;

                    default:
                        continue;
                }

                // If a CameraMarkersListener is already present, only its events are wired.
                // Otherwise a MarkersForSelectableObject is added and asked to spawn the resource.
                if (GoSearch(obj.transform, typeof(CameraMarkersListener)))
                {
                    obj.GetComponent<CameraMarkersListener>().GoIgnore -= DeleteOverlayWithRes;
                    obj.GetComponent<CameraMarkersListener>().GoIgnore += DeleteOverlayWithRes;
                    obj.GetComponent<CameraMarkersListener>().GoDeleteDeplicate -= DeleteDublicate;
                    obj.GetComponent<CameraMarkersListener>().GoDeleteDeplicate += DeleteDublicate;

                    continue;
                }

                var compObj = obj.AddComponent<MarkersForSelectableObject>();

                compObj.SpawnRes();
            }
        }

        /// <summary>
        /// Requires an entry for the type in _countCreatedRes, because FirstOrDefault gives null
        /// without one.
        /// </summary>
        private void IncCountRes(ResType type)
        {
            _countCreatedRes.FirstOrDefault(x => x.Type == type).IncCount();
        }

        /// <summary>
        /// Same requirement as IncCountRes; PressOnMarker calls this before
        /// GetCurrentAmountCreatedRes, which is the method that adds missing entries.
        /// </summary>
        private void SubtractiontCountRes(ResType type, int value)
        {
            _countCreatedRes.FirstOrDefault(x => x.Type == type).SubtractionCount(value);
        }

        /// <summary>
        /// Reports too many resources of a type: trees and big trees above 10, big stones above 18,
        /// and never for other types. For example, a Tree count of 11 returns true and 10 returns
        /// false. The island key is not used.
        /// </summary>
        private bool ResIsExcess(string islandIndex, ResType type)
        {
            switch (type)
            {
                case ResType.BigTree or ResType.Tree:
                    if (_countCreatedRes.FirstOrDefault(x => x.Type == type).Count > 10)
                    {
                        return true;
                    }

                    return false;
                case ResType.BigStones:
                    if (_countCreatedRes.FirstOrDefault(x => x.Type == type).Count > 18)
                    {
                        return true;
                    }

                    return false;
            }

            return false;
        }

        /// <summary>
        /// Number of trees above 10; for example, 13 trees gives 3 and 8 gives 0.
        /// </summary>
        private int MoreTrees(string islandIndex)
        {
            var countTree = _countCreatedRes.FirstOrDefault(x => x.Type == ResType.Tree).Count;

            if (countTree > 10)
            {
                return countTree - 10;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Adds an entry with Amount 0 when the type is missing, then returns the entry's Count, so
        /// this call also fulfils the precondition of the other count helpers.
        /// </summary>
        private int GetCurrentAmountCreatedRes(ResType type)
        {
            if (_countCreatedRes.Where(x => x.Type == type).FirstOrDefault(x => x.Type == type) == null)
                _countCreatedRes.Add(new IslandDropModel.EnvieronmentRes
                {
                    Amount = 0,
                    Type = type
                });

            return _countCreatedRes.Where(x => x.Type == type).FirstOrDefault(x => x.Type == type).Count;
        }

        /// <summary>
        /// Handler for the listeners' GoIgnore event. Each tracked spawned object that is not
        /// tagged Untagged and owns one of the reported colliders is removed from the list, lowers
        /// the matching global ResourceChecker count, and is destroyed. The colliders left over are
        /// returned to the listener; a null list returns null.
        /// </summary>
        private List<Collider> DeleteOverlayWithRes(List<Collider> objs)
        {
            if (Equals(objs, null))
                return null;


            var size = _resObjectsOnIsland.Count;

            for (var i = 0; i <= size - 1; i++)
            {
                if (Equals(_resObjectsOnIsland[i], null))
                    continue;

                switch (_resObjectsOnIsland[i].CompareTag("Untagged"))
                {
                    case false:
                        break;
                    case true:
                        continue;
                }

                // Iterates a copy so colliders can be removed from the original list inside the
                // loop.
                foreach (var obj in objs.ToList())
                {
                    if (Equals(_resObjectsOnIsland[i], obj.gameObject))
                    {
                        if (Equals(_resObjectsOnIsland[i], null))
                            continue;

                        objs.Remove(obj);

                        var type = _resources[i].Type;

                        switch (type)
                        {
                            case ResType.BigStones:
                                ResourceChecker.g_BigStonesCount -= 1;
                                break;
                            case ResType.Bushe:
                                ResourceChecker.g_BushesCount -= 1;
                                break;
                            case ResType.Rumple:
                                ResourceChecker.g_RumplesCount -= 1;
                                break;
                        }

                        Object.Destroy(_resObjectsOnIsland[i]);
                    }
                }
            }

            return objs;
        }

        /// <summary>
        /// Handler for GoDeleteDeplicate, with the same matching rules as DeleteOverlayWithRes.
        /// Objects on layer 10 or 11 first add their overcapacity amount to the island's big-stone
        /// counter, one step at a time; then the type entry is removed and the object destroyed.
        /// </summary>
        private List<Collider> DeleteDublicate(List<Collider> objs)
        {
            if (Equals(objs, null))
                return null;

            var size = _resObjectsOnIsland.Count;

            for (var i = 0; i <= size - 1; i++)
            {
                if (Equals(_resObjectsOnIsland[i], null))
                    continue;

                switch (_resObjectsOnIsland[i].CompareTag("Untagged"))
                {
                    case false:
                        break;
                    case true:
                        continue;
                }

                foreach (var obj in objs.ToList())
                {
                    if (Equals(_resObjectsOnIsland[i], obj.gameObject))
                    {
                        if (Equals(_resObjectsOnIsland[i], null))
                            continue;

                        objs.Remove(obj);

                        var layer = _resObjectsOnIsland[i].layer;

                        switch (layer)
                        {
                            case 10 or 11:
                                CalculationDeleteOvercapacity(_resObjectsOnIsland[i], out int amountIndex);

                                for (int j = 0; j < amountIndex; j++)
                                {
                                    BigStonesChangeCounter.s_counter[_islandIndex] += 1;
                                }

                                break;
                        }

                        _resources.RemoveAt(i);

                        Object.Destroy(_resObjectsOnIsland[i]);
                    }
                }
            }

            return objs;
        }

        /// <summary>
        /// Reports whether any tracked spawned object other than the given one and not tagged "Res"
        /// lies within reach. Reach is its X scale plus 2 for a capsule collider and plus 4 for a
        /// sphere collider; for example, a capsule at scale 1.5 reaches 3.5 units. Other collider
        /// types give 0, so they count only when the positions coincide.
        /// </summary>
        private bool CheckOverlayWithRes(GameObject existingObj)
        {
            var size = _resObjectsOnIsland.Count;

            for (var i = 0; i <= size - 1; i++)
            {
                if (Equals(_resObjectsOnIsland[i], null))
                    continue;

                switch (_resObjectsOnIsland[i].CompareTag("Res"))
                {
                    case false:
                        break;
                    case true:
                        continue;
                }

                if (!Object.Equals(_resObjectsOnIsland[i], existingObj))
                {
                    var dist = Vector3.Distance(_resObjectsOnIsland[i].transform.position,
                        existingObj.transform.position);

                    float collAndColl = 0.0f;

                    if (_resObjectsOnIsland[i].GetComponent<Collider>() is CapsuleCollider)
                    {
                        collAndColl = _resObjectsOnIsland[i].GetComponent<Collider>().transform.localScale.x + 2;
                    }

                    if (_resObjectsOnIsland[i].GetComponent<Collider>() is SphereCollider)
                    {
                        collAndColl = _resObjectsOnIsland[i].GetComponent<Collider>().transform.localScale.x + 4;
                    }

                    if (dist <= collAndColl)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Builds the click handler for an existing object when its listener asks. If a saved
        /// existing entry passes IsExistingTool, the click count and remaining charges are read
        /// from the object's name; otherwise the count stays 0 and the type's default count is
        /// used. The click reports back to PressOnExistingMarker.
        /// </summary>
        private void CreateResExistingMarker(GameObject obj, int index, ResType type)
        {
            var t = type;

            var clicks = 0;

            Debug.Log("foreach РЭЗ В КЛИКЕ ПРОВЕРКА");

            foreach (var entry in _data.GetSavedExistingResItems(_islandIndex).resID)
            {
                Debug.Log("FOREACH-3");
                // Only the first qualifying saved entry is used; the entry itself adds nothing but
                // its flag, since the values come from the object's name.
                if (!IsExistingTool(type, entry.Item2))
                    continue;

                clicks = _data.EnvironmentChecker(obj.name)[0];
                _remainingResForExisting[index] = _data.EnvironmentChecker(obj.name)[1];
                break;
            }

            if (clicks == 0)
                clicks = _data.EnvGetDataClicks(t);

            var click = new ExistingObjectClick(
                _data,
                obj,
                GetThingUse(type, false),
                clicks,
                index,
                PressOnExistingMarker
            );

            // Stops earlier tweens first so repeated punches do not stack and leave the scale
            // distorted.
            obj.transform.DOKill();

            // After a 0.4 s delay, punches the scale by (0.76, 1.24, 0.76) for 0.4 s with one
            // vibration, then forces unit scale so an interrupted punch cannot leave a stretched
            // object.
            obj.transform.DOPunchScale(
                    new Vector3(0.76f, 1.24f, 0.76f),
                    0.4f,
                    1
                ).SetDelay(0.4f)
                .OnComplete(() => { obj.transform.localScale = Vector3.one; });

            // The click is attached to the existing object's marker at the same array index as the
            // object.
            _markersForExisting[index].Click(click);
        }

        /// <summary>
        /// True when the saved entry's flag is set, or for the rumple, bush, tree-branch and berry
        /// prop types.
        /// </summary>
        private bool IsExistingTool(ResType type, bool fromExisting)
        {
            if (fromExisting)
                return true;

            switch (type)
            {
                case ResType.RumpleProp or ResType.BushProp or ResType.TreeBranch or ResType.BerryProp:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Maps a resource type to the tool shown on hit: basket, scissors, scythe, shovel or saw
        /// for the listed props, and the simple axe for everything else, including trees and
        /// stones.
        /// </summary>
        private ThingUse GetThingUse(ResType type, bool fromExisting)
        {
            switch (type)
            {
                case ResType.BerryDropProp:
                    return ThingUse.FruitsBasket;
                case ResType.BushProp or ResType.RumpleProp:
                    return ThingUse.Scissors;
                case ResType.MeadowProp:
                    return ThingUse.Scythe;
                case ResType.ChestProp:
                    return ThingUse.Shovel;
                case ResType.TreeBranch:
                    return ThingUse.Saw;
                default:
                    break;
            }

            return ThingUse.SimpleAxe;
        }

        /// <summary>
        /// Completion callback for an existing object. It reports analytics, removes the object
        /// from the data source, grants a type-specific reward, saves, and then for most types adds
        /// essences and deletes the object. Meadow and chest props save and return early, so they
        /// are neither destroyed nor given essences here.
        /// </summary>
        private void PressOnExistingMarker(int index, ResType type)
        {
            AnalyticMarkers.Instance.Send(type.ToString());

            _data.RemoveObject(_resObjectsOnIslandExisting[index]);

            switch (type)
            {
                case ResType.BerryDropProp:
                    var t = new PickedBerry
                    {
                        ID = GlobalStorage.LabelBerry.ID,
                        Type = ResourceType.Food,
                        Position = _resObjectsOnIslandExisting[index].transform.position
                    };

                    // Outside a bonfire activity the picked berry goes to the food category
                    // through ResourceChecker; inside one the berry item is not added.
                    switch (GlobalStorage.BelongsToActivity(ObjectActivityType.Bonfire))
                    {
                        case true:
                            break;
                        case false:
                            //кинуть в контейнер ягоды
                            var berry = new PurchasedItemsGroup();

                            berry.Items.Add(t);

                            berry.Category = SurvivalCategories.Food;

                            ResourceChecker.PurchasesAddItems.GoAddItems(berry, false);
                            break;
                    }

                    // Each harvested berry prop is recorded in the existing-object part of the
                    // drop ledger.
                    var model = new IslandDropModel.EnvieronmentRes
                    {
                        Type = ResType.BerryDropProp
                    };

                    _islandDropData.ExistingData.AddResource2(model);
                    Object.Destroy(_markersForExisting[index]);

                    _pickaxeHit.Invoke(new ThingUseClickData(
                        _resObjectsOnIslandExisting[index].transform.position,
                        ThingUse.FruitsBasket,
                        ThingUse.FruitsBasket.GetHandIconConfig()
                    ));

                    break;
                case ResType.MeadowProp:
                    SaveRes();
                    return;
                case ResType.ChestProp:
                    SaveRes();
                    return;
                // A tree branch yields one wooden-board purchase item through the same item-adding
                // path as berries.
                case ResType.TreeBranch:
                    var data = new PurchasedItemsGroup();

                    data.Items.Add(new PurchaseTrees
                    {
                        Amount = 1,
                        Info = ConstantID.WOODEN_BOARD_INFO,
                        Platform = VideoAdMediationPlugin.CurrentPurchasePlatform()
                    });

                    ResourceChecker.PurchasesAddItems.GoAddItems(data, false);
                    break;
            }

            // Saved before the object is destroyed below, so the saved existing list still sees
            // the object's Marker.
            SaveRes();

            // Rumple and bush props raise the global count and the island's counter once per unit
            // returned by CalculationDeleteOvercapacity.
            switch (type)
            {
                case ResType.RumpleProp:
                    CalculationDeleteOvercapacity(_resObjectsOnIslandExisting[index], out int amountRumpleIndex);


                    for (int i = 0; i < amountRumpleIndex; i++)
                    {
                        ResourceChecker.g_RumplesCount += 1;
                        RumplesChangeCounter.s_counter[_islandIndex] += 1;
                    }

                    break;
                case ResType.BushProp:
                    CalculationDeleteOvercapacity(_resObjectsOnIslandExisting[index], out int amountBushIndex);


                    for (int i = 0; i < amountBushIndex; i++)
                    {
                        ResourceChecker.g_BushesCount += 1;
                        BushesChangeCounter.s_counter[_islandIndex] += 1;
                    }

                    break;
            }

            // Existing objects grant 2 essences at their position, while Branches and Rock in
            // OpenMarker grant 1.
            _activityController.AddEssences(_resObjectsOnIslandExisting[index].transform.position, 2,
                GlobalStorage.ActivityAddEssence());

            _data.RemoveExistingObject(type,
                _resObjectsOnIslandExisting[index].transform.position,
                _resObjectsOnIslandExisting[index].name
            );

            Object.Destroy(_markersForExisting[index]);
            Object.Destroy(_resObjectsOnIslandExisting[index]);
        }

        /// <summary>
        /// Arrival callback for player movement; it clears _isAnimation if it is set.
        /// </summary>
        private void OnEndMove()
        {
            switch (_isAnimation)
            {
                case true:
                    break;

                default:
                    return;
            }

            _isAnimation = false;
        }

        /// <summary>
        /// Walks the player to an existing object and marks the walk as animated for bush and
        /// rumple props.
        /// </summary>
        private void OpenExistingMarker(int index, ResType type)
        {
            AnalyticMarkers.Instance.Send(type.ToString());

            _movement.SetPosition(
                _resObjectsOnIslandExisting[index].transform.position,
                OnEndMove
            );

            _movement.Move();

            switch (type)
            {
                case ResType.BushProp:
                    _isAnimation = true;
                    break;
                case ResType.RumpleProp:
                    _isAnimation = true;
                    break;
            }
        }

        /// <summary>
        /// Stop distance for auto-move: the big-resource distance for the listed types and the
        /// default distance for the rest.
        /// </summary>
        private float GetDistanceForAutoMove(ResType type)
        {
            switch (type)
            {
                case ResType.BigStones or ResType.Berry or ResType.BerryRed or ResType.Chest or ResType.BerryGreen or ResType.BushProp or ResType.ChestProp or ResType.MeadowProp or ResType.RumpleProp or ResType.TreeBranch or ResType.Tree or ResType.BigTree or ResType.BerryDropProp or ResType.PebbleBlue:
                    return AUTO_MOVE_DISTANCE_FOR_BIG_RES;
            }

            return AUTO_MOVE_DISTANCE;
        }

        /// <summary>
        /// Builds the click handler for a spawned object. The saved click count is found by exact
        /// position match against the island's saved positions, which also stores it in _clicks;
        /// when none matches, the type's default count is used. The click reports back to
        /// PressOnMarker.
        /// </summary>
        private void CreateResMarker(GameObject obj, int index)
        {
            var transform = obj.transform;
            var clicks = 0;

            var islandSavedRes = _data.GetSavedResItems(_islandIndex);
            var count = islandSavedRes.Position.Count();

            for (int i = 0; i < count; i++)
            {
                // Equals with boxed vectors compares each component exactly, so a saved count is
                // restored only when the position matches exactly.
                if (Equals(islandSavedRes.Position[i], transform.position))
                {
                    clicks = islandSavedRes.resID[i].Item1;
                    _clicks[index] = clicks;
                    break;
                }
            }

            // Zero means nothing was found in the save, so the type's default count applies.
            if (clicks == 0)
                clicks = _data.GetClicks(_resources[index].Type);

            var click = new ResourceClick(
                _data,
                obj,
                GetThingUse(_resources[index].Type, false),
                clicks,
                index,
                PressOnMarker
            );

            obj.transform.DOKill();

            obj.transform.DOPunchScale(
                    new Vector3(0.76f, 1.24f, 0.76f),
                    0.4f,
                    1
                ).SetDelay(0.4f)
                .OnComplete(() => { obj.transform.localScale = Vector3.one; });

            // Listen, Unlisten, Listen leaves the marker listening from a fresh start, whether or
            // not it was listening before.
            var marker1 = obj.GetOrAddComponent<Marker>();
            marker1.Listen();
            marker1.Unlisten();
            marker1.Listen();


            _markers[index].Click(click);
        }

        /// <summary>
        /// Tears the island down: tweens are killed before each object is destroyed so no tween
        /// runs on a destroyed transform, then the data source and resources are disposed and
        /// marker listening stops.
        /// </summary>
        public void Destroy()
        {
            foreach (var go in _resObjectsOnIsland)
            {
                if (Equals(go, null))
                    continue;

                go.transform.DOKill();
                Object.Destroy(go);
            }

            foreach (var go in _resObjectsOnIslandExisting)
            {
                if (Equals(go, null))
                    continue;

                go.transform.DOKill();
                Object.Destroy(go);
            }

            _data.Dispose();
            DisposeRes();

            Unlisten();
        }

        /// <summary>
        /// Calls _unlistenMarker only when currently listening, so repeated calls are harmless.
        /// </summary>
        private void Unlisten()
        {
            if (!_isListen)
                return;

            _unlistenMarker();
            _isListen = false;
        }

        /// <summary>
        /// Completion callback for a spawned resource. It reports analytics, lowers the island's
        /// bush or rumple counter, removes and saves the object, and removes its Marker. Then it
        /// either only plays the hit feedback or also grants the reward.
        /// </summary>
        private void PressOnMarker(int index)
        {
            AnalyticMarkers.Instance.Send(_resources[index].Type.ToString());
            AnalyticMarkers.Instance.Send("island_"+Progress.Island);
            

            switch (_resources[index].Type)
            {
                case ResType.Bushe:
                    BushesChangeCounter.s_counter[_islandIndex] -= 1;
                    break;
                case ResType.Rumple:
                    RumplesChangeCounter.s_counter[_islandIndex] -= 1;
                    break;
            }

            _data.RemoveObject(_resObjectsOnIsland[index], "");

            //Сохранить состояние

            SaveRes();

            Object.Destroy(_markers[index]);

            // A stored click count other than 1, or an index beyond _clicks, means more hits are
            // needed: only the hit feedback plays and nothing is granted.
            if (index > _clicks.Length - 1 ||
                _clicks[index] != 1)
            {
                //Обработка показа анимации
                _pickaxeHit.Invoke(new ThingUseClickData(
                    _resObjectsOnIsland[index].transform.position,
                    GetThingUse(_resources[index].Type, false),
                    GetThingUse(_resources[index].Type, false).GetHandIconConfig()
                ));

                return;
            }

            var position = _resObjectsOnIsland[index].transform.position;

            _pickaxeHit.Invoke(new ThingUseClickData(
                _resObjectsOnIsland[index].transform.position,
                GetThingUse(_resources[index].Type, false),
                GetThingUse(_resources[index].Type, false).GetHandIconConfig()
            ));

            // Next to a bonfire activity the resource is granted directly, with no drop-ledger or
            // counter changes.
            if (GlobalStorage.BelongsToActivity(position, ObjectActivityType.Bonfire))
            {
                AddRes(index);
            }
            else
            {
                // Each listed type is recorded in the drop ledger and its created count adjusted
                // before the reward. ResIsExcess can stop the reward only for Tree and BigStones
                // here. For example, a Tree count of 11 at the check grants nothing, while 10
                // grants the item.
                switch (_resources[index].Type)
                {
                    case ResType.BigStones:
                    {
                        var type = _resources[index].Type;
                        var model = new IslandDropModel.EnvieronmentRes
                        {
                            Type = type
                        };

                        _islandDropData.Data.AddResource(model);
                        SubtractiontCountRes(type, 1);

                        if (ResIsExcess(_islandIndex, type))
                        {
                            break;
                        }


                        // Global and island big-stone counters rise only while the created amount
                        // is 17 or less.
                        switch (GetCurrentAmountCreatedRes(type))
                        {
                            case <= 17:
                                ResourceChecker.g_BigStonesCount += 1;
                                BigStonesChangeCounter.s_counter[_islandIndex] += 1;
                                break;
                        }

                        AddRes(index);
                        break;
                    }

                    case ResType.Bushe:
                    {
                        var type = _resources[index].Type;
                        var model = new IslandDropModel.EnvieronmentRes
                        {
                            Type = type
                        };

                        _islandDropData.Data.AddResource(model);
                        SubtractiontCountRes(type, 1);

                        if (ResIsExcess(_islandIndex, type))
                        {
                            break;
                        }

                        // Bush counters rise only while the created amount is 20 or less;
                        // ResIsExcess never stops bushes, so AddRes always follows.
                        switch (GetCurrentAmountCreatedRes(type))
                        {
                            case <= 20:
                                ResourceChecker.g_BushesCount += 1;
                                BushesChangeCounter.s_counter[_islandIndex] += 1;
                                break;
                        }

                        AddRes(index);
                        break;
                    }

                    case ResType.Rumple:
                    {
                        var type = _resources[index].Type;
                        var model = new IslandDropModel.EnvieronmentRes
                        {
                            Type = type
                        };

                        _islandDropData.Data.AddResource(model);
                        SubtractiontCountRes(type, 1);

                        if (ResIsExcess(_islandIndex, type))
                        {
                            break;
                        }

                        switch (GetCurrentAmountCreatedRes(type))
                        {
                            case <= 20:
                                ResourceChecker.g_RumplesCount += 1;
                                RumplesChangeCounter.s_counter[_islandIndex] += 1;
                                break;
                        }

                        AddRes(index);
                        break;
                    }
                    case ResType.Tree:
                    {
                        var type = _resources[index].Type;
                        var model = new IslandDropModel.EnvieronmentRes
                        {
                            Type = type
                        };

                        _islandDropData.Data.AddResource(model);
                        SubtractiontCountRes(type, 1);

                        if (ResIsExcess(_islandIndex, type))
                        {
                            break;
                        }

                        AddRes(index);
                        break;
                    }
                    case ResType.BigTree:
                    {
                        var type = _resources[index].Type;
                        var model = new IslandDropModel.EnvieronmentRes
                        {
                            Type = type
                        };

                        _islandDropData.Data.AddResource(model);
                        SubtractiontCountRes(type, 1);
                        AddRes(index);
                        break;
                    }

                    default:
                        AddRes(index);
                        break;
                }
            }
        }

        /// <summary>
        /// Tap handler for spawned resources. Branches and Rock are removed, saved and given hit
        /// feedback, plus 1 essence once the stored click count is 1. For a chest the player walks
        /// to the ground point under it.
        /// </summary>
        private void OpenMarker(int index)
        {
            switch (_resources[index].Type)
            {
                case ResType.Branches or ResType.Rock:
                    AnalyticMarkers.Instance.Send(_resources[index].Type.ToString());

                    _data.RemoveObject(_resObjectsOnIsland[index], "");

                    SaveRes();

                    Object.Destroy(_markers[index]);

                    if (index > _clicks.Length - 1 ||
                        _clicks[index] != 1)
                    {
                        //Обработка показа анимации
                        _pickaxeHit.Invoke(new ThingUseClickData(
                            _resObjectsOnIsland[index].transform.position,
                            GetThingUse(_resources[index].Type, false),
                            GetThingUse(_resources[index].Type, false).GetHandIconConfig()
                        ));

                        return;
                    }

                    switch (_resources[index].Type)
                    {
                        case ResType.Bushe:
                            BushesChangeCounter.s_counter[_islandIndex] -= 1;
                            break;
                        case ResType.Rumple:
                            RumplesChangeCounter.s_counter[_islandIndex] -= 1;
                            break;
                    }

                    switch (_resources[index].Type)
                    {
                        case ResType.Ore:
                            break;
                        default:
                            _activityController.AddEssences(
                                _resObjectsOnIsland[index].transform.position,
                                1,
                                GlobalStorage.ActivityAddEssence()
                            );
                            break;
                    }

                    //Обработка показа анимации
                    _pickaxeHit.Invoke(new ThingUseClickData(
                        _resObjectsOnIsland[index].transform.position,
                        GetThingUse(_resources[index].Type, false),
                        GetThingUse(_resources[index].Type, false).GetHandIconConfig()
                    ));

                    break;

                case ResType.Chest:
                    // The auto-move ray gives a ground point near the chest, which becomes the
                    // walk target.
                    var ray = _autoMove.GetRay(_resObjectsOnIsland[index].transform.position);
                    var position = ray.point;

                    AnalyticMarkers.Instance.Send(_resources[index].Type.ToString());
                    AnalyticMarkers.Instance.Send("island_"+Progress.Island);

                    //Перемещение к сунду
                    _movement.SetPosition(
                        position,
                        OnEndMove
                    );

                    _movement.Move();

                    break;
            }
        }

        /// <summary>
        /// Starts auto-move toward a tapped object, with the stop distance for its type. Existing
        /// objects are checked first, then spawned ones; an object found in neither only produces
        /// warnings.
        /// </summary>
        public void PressOnObject(GameObject obj)
        {
            if (FindExistingMarker(obj))
            {
                var index = System.Array.FindIndex(_resObjectsOnIslandExisting, _ => _ == obj);
                var type = _existingResources[index].Type;

                var d = GetDistanceForAutoMove(type);

                _autoMove.SetDistance(d);
                _autoMove.AutoMove();
                return;
            }

            Debug.Log(FindMarker(obj));
            Debug.Log(obj.name);

            if (FindMarker(obj))
            {
                var index = _resObjectsOnIsland.FindIndex(_ => _ == obj);

                if (index == -1)
                    return;

                var type = _resources[index].Type;

                var d = GetDistanceForAutoMove(type);

                _autoMove.SetDistance(d);
                _autoMove.AutoMove();
                return;
            }

            Debug.LogWarning(FindMarker(obj));
            Debug.LogWarning(obj.name);
        }

        /// <summary>
        /// On a tapped marker, an existing object's Marker stops listening and the player is sent
        /// home. A spawned object's Marker only stops listening.
        /// </summary>
        public void PressOnAnyMarker(GameObject obj)
        {
            if (FindExistingMarker(obj))
            {
                var index = System.Array.FindIndex(_resObjectsOnIslandExisting, _ => _ == obj);

                _resObjectsOnIslandExisting[index].GetComponent<Marker>().Unlisten();
                _autoMove.SetHome();

                return;
            }

            if (FindMarker(obj))
            {
                var index = _resObjectsOnIsland.FindIndex(_ => _ == obj);

                if (index == -1)
                    return;

                DisableObject(index);
                return;
            }
        }

        /// <summary>
        /// Searches by reference, so only the exact registered object matches.
        /// </summary>
        private bool FindExistingMarker(GameObject obj)
        {
            var index = System.Array.FindIndex(_resObjectsOnIslandExisting, _ => _ == obj);

            return index != -1 ? true : false;
        }

        private bool FindMarker(GameObject obj)
        {
            var index = _resObjectsOnIsland.FindIndex(_ => _ == obj);

            return index != -1 ? true : false;
        }

        /// <summary>
        /// Requires a Marker on the object; without one the Unlisten call fails.
        /// </summary>
        private void DisableObject(int index)
        {
            var m = _resObjectsOnIsland[index].GetComponent<Marker>();
            m.Unlisten();
        }

        /// <summary>
        /// Grants one unit of the object's type at its position: adds it to the inventory, shows
        /// the ground alert, and shows the belt notification at the current input position. For
        /// Branches and Rock the notification waits for the movement arrival callback.
        /// </summary>
        private void AddRes(int index)
        {
            var type = _resources[index].Type;
            var position = _resObjectsOnIsland[index].transform.position;

            var res = new Res
            {
                Type = type,

                Position = position,

                Count = new MinMax<int>
                {
                    Min = 1,
                    Max = 1
                }
            };

            switch (type)
            {
                case ResType.Branches or ResType.Rock:
                    _movement.SetPosition(
                        position,
                        () => AbstractNotificationIconDispatcherComponent.NotificationRes(res, GetContainer()
                            , new Vector3(View.InputX, View.InputY, 0))
                    );
                    break;

                default:
                    AbstractNotificationIconDispatcherComponent.NotificationRes(res, GetContainer(),
                        new Vector3(View.InputX, View.InputY, 0));
                    break;
            }

            _addItemGroup(res);
            _alertsShow.ShowGroundRes(res);
        }

        /// <summary>
        /// Respawns bushes, big stones and rumples only while the island's counter for that type is
        /// non-zero, using up one step each time; other types always respawn. An island with no
        /// counter entry gets no respawn for those types.
        /// </summary>
        private void OnSpaceEnough(int index)
        {
            switch (_resources[index].Type)
            {
                case ResType.Bushe:
                    if (BushesChangeCounter.s_counter.ContainsKey(_islandIndex))
                    {
                        if (BushesChangeCounter.s_counter[_islandIndex] != 0)
                        {
                            BushesChangeCounter.s_counter[_islandIndex] -= 1;
                            RespawnObject(index);
                        }
                    }

                    break;
                case ResType.BigStones:
                    if (BigStonesChangeCounter.s_counter.ContainsKey(_islandIndex))
                    {
                        if (BigStonesChangeCounter.s_counter[_islandIndex] != 0)
                        {
                            BigStonesChangeCounter.s_counter[_islandIndex] -= 1;
                            RespawnObject(index);
                        }
                    }

                    break;
                case ResType.Rumple:
                    if (RumplesChangeCounter.s_counter.ContainsKey(_islandIndex))
                    {
                        if (RumplesChangeCounter.s_counter[_islandIndex] != 0)
                        {
                            RumplesChangeCounter.s_counter[_islandIndex] -= 1;
                            RespawnObject(index);
                        }
                    }

                    break;
                default:
                    RespawnObject(index);
                    break;
            }
        }

        /// <summary>
        /// Takes the drop back off the spawned-resource ledger, then calls Respawn.
        /// </summary>
        private void RespawnObject(int index)
        {
            var type = _resources[index].Type;

            var model = new IslandDropModel.EnvieronmentRes
            {
                Type = type
            };

            _islandDropData.Data.SubtractionResource(model);


            Respawn();
        }

        /// <summary>
        /// Uses up charges of an existing object and takes its drop off the existing ledger. A
        /// rumple prop with no charges left returns false at once. Bush props lose 3 charges, and
        /// rumple props lower the island's bush counter or, without one, lose 5 charges. Only Bushe
        /// spawns a new object from the saved transform and returns true.
        /// </summary>
        private bool RespawnExistingObject(int index)
        {
            var t = _existingResources[index].Type;

            switch (_existingResources[index].Type)
            {
                case ResType.RumpleProp:
                    if (_remainingResForExisting[index] == 0)
                    {
                        return false;
                    }

                    break;
            }

            switch (t)
            {
                case ResType.BushProp:
                    _remainingResForExisting[index] -= 3;
                    break;
                case ResType.RumpleProp:
                    switch (BushesChangeCounter.s_counter.ContainsKey(_islandIndex))
                    {
                        case true:
                            BushesChangeCounter.s_counter[_islandIndex] -= 1;
                            break;
                        case false:
                            _remainingResForExisting[index] -= 5;
                            break;
                    }

                    break;
            }

            var model = new IslandDropModel.EnvieronmentRes
            {
                Type = t
            };

            _islandDropData.ExistingData.SubtractionResource2(model);


            switch (t)
            {
                case ResType.Bushe:
                    _data.GetDataForClicks(t, _savedExistingRes, out var position,
                        out var rot, out var scale);
                    _data.Spawn(t, position, out var go, rot, scale);

                    return true;
            }

            return false;
        }

        private void SetDestroyTime()
        {
        }

        private void ResetDestroyTime()
        {
        }

        /// <summary>
        /// Writes every surviving spawned resource to the save, then removes the scene-placed
        /// objects that still carry a Marker from the existing-resource save. The spawned ones stage
        /// under SAVE_KEY and the existing ones under SAVE_EXISTING_KEY, so neither write replaces
        /// the other.
        /// </summary>
        private void SaveRes()
        {
            // Builds the spawned-resource list from the saved snapshot; Unity's overloaded == also
            // treats destroyed objects as null, so they are skipped.
            var items = _savedRes.Save();

            foreach (var res in _resObjectsOnIsland)
            {
                if (res == null)
                    continue;

                items.AddItem(
                    res.transform.position,
                    res.transform.rotation,
                    res.transform.localScale
                );
            }

            _dataService.Set(SAVE_KEY).Stage<SavedResources>(items);


            // Islands without saved existing data only stage the spawned list.
            if (!_data.GetExistingSaved(_islandIndex))
                return;

            var itemsExisting = _savedExistingRes.Save();

            foreach (var res in _resObjectsOnIslandExisting)
            {
                if (res == null)
                    continue;

                if (res.GetComponent<Marker>() == null)
                    continue;

                // Position, rotation and scale are all passed, so the saved item is identified by
                // its full transform.
                itemsExisting.RemoveItem(
                    res.transform.position,
                    res.transform.rotation,
                    res.transform.localScale
                );
            }

            _dataService.Set(SAVE_EXISTING_KEY).Stage<SavedResources>(itemsExisting);
        }

        /// <summary>
        /// Starts with an empty type list; spawned objects are added to it later with the same
        /// index as their object.
        /// </summary>
        private void LoadRes()
        {
            _resources = new List<Res>();
        }
    }
}
