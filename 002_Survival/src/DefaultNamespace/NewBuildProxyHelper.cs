/*
 * Answers queries about the placed buildings in _newBuild.GetAllBuildings() and changes their
 * state. Each query re-reads that list and filters it by type, uid, Health, distance or footprint.
 * The two water queries apply a distance filter first and then Check, which needs both an
 * Availability.InBox pass and a typed hit from _data.Collide. Hit and both Destroy overloads share
 * one wreck sequence: they mark the entry for revival, strip its behaviours with
 * DestroyComponents, and then call ShowWoodChops, which reads the Health component left on the
 * object and spawns chop clones around the _woodChop position. GetRadiusForShark caches its result
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Construct.Model;
using DG.Tweening;
using DefaultNamespace.Data;
using NewBuild.GameDesignerData;
using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Lookup, damage and wreck helpers over the placed buildings in _newBuild.GetAllBuildings(). A wrecked
    /// building keeps its entry and GameObject, with Health set to 1 and WaitRevive set, so lookups
    /// that filter on Health &gt;= 1 still include it.
    /// </summary>
    public class NewBuildProxyHelper
    {
        /// <summary>
        /// Every query and change goes through this object's GetAllBuildings(), so results always
        /// reflect its list at the time of the call.
        /// </summary>
        private readonly INewBuild _newBuild;
        private readonly NewConstructions _constructions;
        /// <summary>
        /// Supplies DistanceForTargeting for GetWaterConstructionsForShark.
        /// </summary>
        private readonly NewBuildSettings _settings;
        /// <summary>
        /// Serves as the prefab that ShowWoodChops clones, and its transform position is the
        /// reference point for the 15-unit water filter and for chop placement.
        /// </summary>
        private readonly WoodChop _woodChop;
        /// <summary>
        /// Provides Collide for the type test in Check and CountDaysWaitingForRevive for every
        /// wreck.
        /// </summary>
        private readonly DefaultNamespace.Data.NewBuildData _data;
        /// <summary>
        /// Only a distance strictly greater than this counts when GetRadiusForShark picks a radius.
        /// </summary>
        private const float MIN_RADIUS_FOR_SHARK = 6f;

        /// <summary>
        /// Cache key for _radius. It starts at 0, so while no buildings exist the count matches and
        /// the default radius 0 is returned without computing anything.
        /// </summary>
        private int _oldQuantityConstructions;
        private float _radius;
        private readonly Vector3[] _near;

        /// <summary>
        /// The cache is keyed only on the building count. A call with another center, or after
        /// buildings move, while the count is unchanged returns the radius computed earlier.
        /// </summary>
        public float GetRadiusForShark(Vector3 center)
        {
            if (_newBuild.GetAllBuildings().Count != _oldQuantityConstructions)
            {
                var list = _newBuild.GetAllBuildings();
                var justBuilds = list.Select(n =>
                    Vector3.Distance(n.Object.transform.position, center)).OrderBy(z => z)
                    .ToList();

                // The distances are sorted ascending, so this picks the nearest building beyond 6
                // units. For example, distances 3, 5, 8 and 12 give 8. If none exceed 6,
                // FirstOrDefault yields 0.
                var validate = justBuilds.FirstOrDefault(c => c > MIN_RADIUS_FOR_SHARK);

                _radius = validate;
                // The count is stored only after _radius is set, so the next call with the same
                // count reuses this value.
                _oldQuantityConstructions = _newBuild.GetAllBuildings().Count;
                
            }

            return _radius;
        }
        
        /// <summary>
        /// Keeps buildings farther than 15 units from the wood chop prefab position that also pass
        /// Check with the nine water-related types.
        /// </summary>
        public List<NewBuildFullValue> GetFreeWaterConstructions()
        {
            var candidatesOnWater = _newBuild.GetAllBuildings().Where(t => Vector3.Distance(t.Object.transform.position,
                                                                   _woodChop.transform.position) > 15).Where(n =>
                    Check(n.Object.transform.position, _newBuild.GetAllBuildings(), NewConstructionTypes.Booma,
                        NewConstructionTypes.Cageorpen, NewConstructionTypes.Cageorpenfloat,
                        NewConstructionTypes.CarpScrap, NewConstructionTypes.FuelStation,
                        NewConstructionTypes.Insulator, NewConstructionTypes.Raft,
                        NewConstructionTypes.RaftFloat, NewConstructionTypes.Storage))
                .ToList();


            return candidatesOnWater;
        }

        /// <summary>
        /// Uses the same type list as GetFreeWaterConstructions, but keeps buildings strictly
        /// closer to the shark than DistanceForTargeting.
        /// </summary>
        public List<NewBuildFullValue> GetWaterConstructionsForShark(Vector3 sharkPosition)
        {
            var candidatesOnWater = _newBuild.GetAllBuildings().Where(t =>
                    Vector3.Distance(t.Object.transform.position, sharkPosition) <
                    _settings.DistanceForTargeting).Where(n =>
                    Check(n.Object.transform.position, _newBuild.GetAllBuildings(), NewConstructionTypes.Booma,
                        NewConstructionTypes.Cageorpen, NewConstructionTypes.Cageorpenfloat,
                        NewConstructionTypes.CarpScrap, NewConstructionTypes.FuelStation,
                        NewConstructionTypes.Insulator, NewConstructionTypes.Raft,
                        NewConstructionTypes.RaftFloat, NewConstructionTypes.Storage))
                .ToList();

            return candidatesOnWater;
        }
        
        /// <summary>
        /// Both conditions must hold: Availability.InBox with extent 2 and isOne set, and
        /// a placed construction of one of the given types at the position (_data.Collide).
        /// </summary>
        private bool Check(Vector3 position, List<NewBuildFullValue> list, params  NewConstructionTypes[] types)
        {
            // Both tests are evaluated before they are combined, so _data.Collide runs even when
            // the box test fails.
            var inBox = InBox(position, list, true);
            // A zero size is passed, so this is a point query at the position. The hit's Type is
            // cast to NewConstructionTypes before it is compared with the list.
            var some = _data.Collide(position, Vector3.zero).Any(x => types.Contains((NewConstructionTypes)x.Type));

            return inBox && some;
        }

        private bool InBox(Vector3 position, List<NewBuildFullValue> all, bool isOne)
        {
            return Availability.InBox(position, all, 2, isOne);
        }

        /// <summary>
        /// Each call removes 50 health. For example, 120 becomes 70, then 20, then -30, which
        /// wrecks the building. The instanceId must match an entry, because the FirstOrDefault
        /// result is used without a null check. Unlike the Destroy overloads, Hit does not read the
        /// ForbiddenDestroy flags.
        /// </summary>
        public BuildingHitResult Hit(int instanceId)
        {
            var some = _newBuild.GetAllBuildings().FirstOrDefault(z => z.Value.InstanceId == instanceId);
            var health = some.Health;
            health -= 50f;

            // When a building is wrecked it keeps Health 1, not 0 or less. The returned result
            // is Destroy, which is how callers can see that this hit wrecked it.
            if (health <= 0)
            {
                // A wrecked entry has Health 1, so hitting it again gives -49 and runs this wreck
                // sequence again, which resets WaitRevive and spawns more chops.
                some.WaitRevive = _data.CountDaysWaitingForRevive;
                some.Health = 1;

                // DestroyComponents does not remove the Health component, so ShowWoodChops can
                // still read it afterwards.
                DestroyComponents(some.Object);
                ShowWoodChops(some.Object);

                return BuildingHitResult.Destroy;
            }

            // A result between 0 and 1 is stored as is. For example, 50.5 minus 50 leaves 0.5, and
            // the Health >= 1 filters elsewhere then exclude that entry.
            some.Health = health;

            return BuildingHitResult.Hit;
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so ForbiddenDestroy alone forbids the wreck, while the
        /// overhang flag forbids it only for these five types. A Raft with the overhang flag is
        /// forbidden, but a Storage with only that flag is not.
        /// </summary>
        private bool ForbiddenForDestroy(int instanceId)
        {
            var some = _newBuild.GetAllBuildings().FirstOrDefault(z => z.Value.InstanceId == instanceId);
            var forbidden = some.ForbiddenDestroy;
            var forbiddenOverhang = some.ForbiddenDestroyUntilOverhanging;
            var type = some.Type;
            var check = new NewConstructionTypes[]
            {
                NewConstructionTypes.Cageorpen, NewConstructionTypes.CarpScrap, NewConstructionTypes.LampFloat,
                NewConstructionTypes.Raft, NewConstructionTypes.RaftFloat
            };

            return forbidden || check.Any(z => z == type) && forbiddenOverhang;
        }

        /// <summary>
        /// Destroy(int) skips only Raft and RaftFloat with the overhang flag and ignores
        /// ForbiddenDestroy. A Cageorpen with the overhang flag therefore reports false here, yet
        /// Destroy(int) still wrecks it.
        /// </summary>
        public bool IsCanDestroy(int instanceId)
        {
            if (ForbiddenForDestroy(instanceId)) return false;
            return true;
        }

        /// <summary>
        /// The instanceId must match an entry, because the lookup result is used without a null
        /// check.
        /// </summary>
        public void Destroy(int instanceId)
        {
            var some = _newBuild.GetAllBuildings().FirstOrDefault(z => z.Value.InstanceId == instanceId);
            var forbiddenDestroyUntilOverhanging = some.ForbiddenDestroyUntilOverhanging;
            var type = some.Type;
            var check = new NewConstructionTypes[] {NewConstructionTypes.Raft, NewConstructionTypes.RaftFloat};

            if (check.Any(z => z == type) && forbiddenDestroyUntilOverhanging)
            {
                return;
            }

            some.WaitRevive = _data.CountDaysWaitingForRevive;
            some.Health = 1;

            DestroyComponents(some.Object);
            ShowWoodChops(some.Object);
        }

        /// <summary>
        /// Turns the building into an inert shell that stays in the scene. All lookups run before
        /// any removal, and Unity's Object.Destroy takes effect only at the end of the frame, so
        /// the order of the removals below does not change what gets removed.
        /// </summary>
        private void DestroyComponents(GameObject go)
        {
            var postInit = go.GetComponent<PostInit>();
            var unity = go.GetComponent<UnityEngine.Camera>();
            var animator = go.GetComponent<Animator>();
            var settings = go.GetComponent<CamSettings>();
            var chest = go.GetComponent<CamChest>();
            var hit = go.GetComponent<HitFlash>();
            var repair = go.GetComponent<RepairBuilding>();
            var light = go.GetComponent<IncreasedLight>();

            var rotate = go.GetComponent<RotateRandomly>();
            var swim = go.GetComponent<SwimiingComponent>();

            var fog = go.GetComponent<FogVisibility>();
            var main = go.GetComponent<MainBoilerVisible>();
            var sceneV = go.GetComponent<SpriteRenderVisible>();
            var chestV = go.GetComponent<ChestVisible>();
            var coolerV = go.GetComponent<CoolerVisible>();
            var snowV = go.GetComponent<SnowmanItemVisible>();
            var steamV = go.GetComponent<SteamVisible>();
            
            var building = go.GetComponent<Inventory.Model.Building>();
            var fabric = go.GetComponent<Inventory.Model.Fabric>();
            var cooker = go.GetComponent<Inventory.Model.Cooker>();
            var generator = go.GetComponent<Inventory.Model.Generator>();
            var ashes = go.GetComponent<Inventory.Model.Ashes>();
            var beeLive = go.GetComponent<InhabitedBee>();
            var inhSnell = go.GetComponent<InhabitedSnell>();
            var coral = go.GetComponent<CoralProducer>();
            var basket = go.GetComponent<Basket.Model.Basket>();
            var noiseController = go.GetComponent<NoiseBuildingController>();
            
            var boilInfo = go.GetComponent<BoilInfo>();
            var collision = go.GetComponent<DetectDestructionVolume>();
            var boilDurability = go.GetComponent<BoilDurability>();
            // GetComponentInChildren returns only the first match on go or an active child, so at
            // most one component of each of these types is removed.
            var parts = go.GetComponentInChildren<RemovableParts>();
            
            var ambient = go.GetComponentInChildren<AudioSource>();
            var spots = go.GetComponentInChildren<SpotlightGenerator>();
            var crop = go.GetComponentInChildren<Inventory.Model.CropBed>();
            var trigger = go.GetComponentInChildren<AddTheItemToLiving>();
            var chargingArea = go.GetComponentInChildren<ChargingArea>();
            var feed = go.GetComponentInChildren<FoodFromSpace>();
            
            var light1 = go.GetComponentInChildren<IlluminationLight>();
            var lamp = go.GetComponentInChildren<AreaIllumination>();
            var ore = go.GetComponentInChildren<OreContainer>();
            var water = go.GetComponentInChildren<WaterSnowmass>();
            var hatch = go.GetComponentInChildren<SnowmanHatch>();
            var snowVillageVis = go.GetComponentInChildren<SnowVillageVisibility>();

            var info = go.GetComponent<Info>();

            if (fog != null)
            {
                UnityEngine.Object.Destroy(fog);
            }
            
            if (main != null)
            {
                UnityEngine.Object.Destroy(main);
            }

            if (sceneV != null)
            {
                UnityEngine.Object.Destroy(sceneV);
            }

            if (chestV != null)
            {
                UnityEngine.Object.Destroy(chestV);
            }

            if (coolerV != null)
            {
                UnityEngine.Object.Destroy(coolerV);
            }

            if (snowV != null)
            {
                UnityEngine.Object.Destroy(snowV);
            }

            if (steamV != null)
            {
                UnityEngine.Object.Destroy(steamV);
            }
            
            if (rotate != null)
            {
                UnityEngine.Object.Destroy(rotate);
            }

            if (swim != null)
            {
                UnityEngine.Object.Destroy(swim);
            }
            
            if (boilInfo != null)
            {
                UnityEngine.Object.Destroy(boilInfo);
            }

            if (collision != null)
            {
                UnityEngine.Object.Destroy(collision);
            }
            
            if (boilDurability != null)
            {
                UnityEngine.Object.Destroy(boilDurability);
            }

            if (parts != null)
            {
                UnityEngine.Object.Destroy(parts);
            }
            
            if (ambient != null)
            {
                UnityEngine.Object.Destroy(ambient);
            }

            if (spots  != null)
            {
                UnityEngine.Object.Destroy(spots);
            }
                
            if (crop != null)
            {
                UnityEngine.Object.Destroy(crop);
            }
            
            if (trigger != null)
            {
                UnityEngine.Object.Destroy(trigger);
            }

            if (chargingArea != null)
            {
                UnityEngine.Object.Destroy(chargingArea);
            }

            if (feed != null)
            {
                UnityEngine.Object.Destroy(feed);
            }

            if (light1 != null)
            {
                UnityEngine.Object.Destroy(light1);
            }

            if (lamp != null)
            {
                UnityEngine.Object.Destroy(lamp);
            }

            if (ore != null)
            {
                UnityEngine.Object.Destroy(ore);
            }
            
            // This removes the whole GameObject that holds the component. If the component sits on
            // go itself, that is the entire building object.
            if (water != null)
            {
                UnityEngine.Object.Destroy(water.gameObject);
            }

            if (hatch != null)
            {
                UnityEngine.Object.Destroy(hatch.gameObject);
            }

            if (snowVillageVis != null)
            {
                UnityEngine.Object.Destroy(snowVillageVis.gameObject);
            }

            // The camera component is kept, but a culling mask of 0 renders no layers.
            if (unity != null)
            {
                unity.cullingMask = 0;
            }
            
            if (postInit != null)
            {
                UnityEngine.Object.Destroy(postInit);
            }

            if (animator != null)
            {
                UnityEngine.Object.Destroy(animator);
            }

            if (settings != null)
            {
                UnityEngine.Object.Destroy(settings);
            }

            if (chest != null)
            {
                UnityEngine.Object.Destroy(chest);
            }

            if (hit != null)
            {
                UnityEngine.Object.Destroy(hit);
            }

            if (repair != null)
            {
                UnityEngine.Object.Destroy(repair);
            }

            if (light != null)
            {
                UnityEngine.Object.Destroy(light);
            }

            if (building != null)
            {
                UnityEngine.Object.Destroy(building);
            }

            if (fabric != null)
            {
                UnityEngine.Object.Destroy(fabric);
            }

            if (cooker != null)
            {
                UnityEngine.Object.Destroy(cooker);
            }

            if (generator != null)
            {
                UnityEngine.Object.Destroy(generator);
            }

            if (ashes != null)
            {
                UnityEngine.Object.Destroy(ashes);
            }

            if (beeLive != null)
            {
                UnityEngine.Object.Destroy(beeLive);
            }

            if (inhSnell != null)
            {
                UnityEngine.Object.Destroy(inhSnell);
            }

            if (coral != null)
            {
                UnityEngine.Object.Destroy(coral);
            }

            if (basket != null)
            {
                UnityEngine.Object.Destroy(basket);
            }

            if (noiseController != null)
            {
                UnityEngine.Object.Destroy(noiseController);
            }

            if (info != null)
            {
                UnityEngine.Object.Destroy(info);
            }
        }

        /// <summary>
        /// The number of chops is the missing health capped at 5. For example, Max 100 and Current
        /// 1 gives 5 chops, and Max 3 and Current 1 gives 2. The object must have a Health
        /// component, because it is read without a null check.
        /// </summary>
        private void ShowWoodChops(GameObject go)
        {
            var centre = go.transform.position;
            var healths = go.GetComponent<Health>();
            var health = healths.Max - healths.Current;
            var cycle = health > 5 ? 5 : health;
            // The Blank buildings are gathered once and passed to every placement request in the
            // loop.
            var list = GetOrdinary();

            for (int i = 0; i < cycle; i++)
            {
                // Asks for a free spot within 11 units of the prefab position. The result
                // Vector3.zero means no spot was found, and that chop is skipped.
                var point = Availability.GetFreeWoodPosition(list, _woodChop.transform.position, 11f);
                
                if(point == Vector3.zero) continue;
                
                var chop = GameObject.Instantiate(_woodChop, point, Quaternion.identity);

                // The clone is created without a parent, so its local position equals its world
                // position. It makes one jump of height 1 to y = 1 over 0.1 seconds and then shows
                // its Deposit.
                chop.transform.DOLocalJump(new Vector3(point.x, 1, point.z), 1f, 1, 0.1f)
                    .OnComplete(() => { chop.Deposit.gameObject.SetActive(true); });
            }
        }
        
        /// <summary>
        /// Matches by object reference and returns silently for an object not in the list. It reads
        /// ForbiddenDestroy, but it applies the overhang rule only to Raft and RaftFloat, not to
        /// the five types in ForbiddenForDestroy.
        /// </summary>
        public void Destroy(GameObject go)
        {
            var some = _newBuild.GetAllBuildings().FirstOrDefault(x => GameObject.ReferenceEquals(x.Object, go));
            if(some is null) return;
            
            var forbidden = some.ForbiddenDestroy;
            var forbiddenDestroyUntilOverhanging = some.ForbiddenDestroyUntilOverhanging;
            var type = some.Type;
            var check = new NewConstructionTypes[] {NewConstructionTypes.Raft, NewConstructionTypes.RaftFloat};

            if (forbidden || check.Any(z => z == type) && forbiddenDestroyUntilOverhanging)
            {
                return;
            }

            some.WaitRevive = _data.CountDaysWaitingForRevive;
            some.Health = 1;

            DestroyComponents(some.Object);
            ShowWoodChops(some.Object);
        }

        /// <summary>
        /// Also counts wrecked entries, whose Health is 1.
        /// </summary>
        public bool IsItemAlreadyBuild(string uid)
        {
            var some = _newBuild.GetAllBuildings().FirstOrDefault(x => x.Value.Uid.Equals(uid));

            return some is not null;
        }
        
        /// <summary>
        /// Tests Value.Type cast to NewConstructionTypes, where the other filters read t.Type.
        /// </summary>
        public List<NewBuildFullValue> GetOrdinary()
        {
            var candidatesBlank = _newBuild.GetAllBuildings().Where(t => (NewConstructionTypes)t.Value.Type == NewConstructionTypes.Blank)
                .ToList();
            return candidatesBlank;
        }

        /// <summary>
        /// Ids are gathered per type, and the full list is then filtered by id. The result
        /// therefore keeps GetAllBuildings order rather than grouping by type, and any entry that
        /// shares a collected id is included as well.
        /// </summary>
        public List<NewBuildFullValue> GetWater()
        {
            var candidatesBooma = _newBuild.GetAllBuildings().Where(t => t.Type == NewConstructionTypes.Booma).ToList();
            var candidatesСage = _newBuild.GetAllBuildings().Where(t =>
                t.Type == NewConstructionTypes.Cageorpen || t.Type == NewConstructionTypes.Cageorpenfloat).ToList();
            var candidatesCarpScrap = _newBuild.GetAllBuildings().Where(t => t.Type == NewConstructionTypes.CarpScrap).ToList();
            var candidatesFuelStation = _newBuild.GetAllBuildings().Where(t => t.Type == NewConstructionTypes.FuelStation)
                .ToList();
            var candidatesIns = _newBuild.GetAllBuildings().Where(t => t.Type == NewConstructionTypes.Insulator).ToList();
            var candidatesRaft = _newBuild.GetAllBuildings().Where(t =>
                t.Type == NewConstructionTypes.Raft || t.Type == NewConstructionTypes.RaftFloat).ToList();
            var candidatesStoarage = _newBuild.GetAllBuildings().Where(t => t.Type == NewConstructionTypes.Storage).ToList();
            var ids = new List<int>();

            if (!(candidatesBooma is null)) ids.AddRange(candidatesBooma.Select(l => l.Value.InstanceId));
            if (!(candidatesСage is null)) ids.AddRange(candidatesСage.Select(l => l.Value.InstanceId));
            if (!(candidatesCarpScrap is null)) ids.AddRange(candidatesCarpScrap.Select(l => l.Value.InstanceId));
            if (!(candidatesFuelStation is null)) ids.AddRange(candidatesFuelStation.Select(l => l.Value.InstanceId));
            if (!(candidatesIns is null)) ids.AddRange(candidatesIns.Select(l => l.Value.InstanceId));
            if (!(candidatesRaft is null)) ids.AddRange(candidatesRaft.Select(l => l.Value.InstanceId));
            if (!(candidatesStoarage is null)) ids.AddRange(candidatesStoarage.Select(l => l.Value.InstanceId));

            var candidates = _newBuild.GetAllBuildings().Where(t => ids.Contains(t.Value.InstanceId)).ToList();

            return candidates;
        }
        
        /// <summary>
        /// Returns the largest z position among raft pieces, not a span. For example, z values -4,
        /// 2 and 6 give 6, and no rafts gives 0 through DefaultIfEmpty.
        /// </summary>
        public float GetRaftLengthByCoordZ()
        {
            var candidatesRaft = _newBuild.GetAllBuildings().Where(t =>
                    t.Type == NewConstructionTypes.Raft || t.Type == NewConstructionTypes.RaftFloat)
                .Select(t => t.Object.transform.position.z).DefaultIfEmpty(0).Max();
            return candidatesRaft;
        }

        /// <summary>
        /// Uses the same rule as the z version, applied to x positions.
        /// </summary>
        public float GetRaftLengthByCoordX()
        {
            var candidatesRaft = _newBuild.GetAllBuildings().Where(t =>
                    t.Type == NewConstructionTypes.Raft || t.Type == NewConstructionTypes.RaftFloat)
                .Select(t => t.Object.transform.position.x).DefaultIfEmpty(0).Max();
            return candidatesRaft;
        }

        /// <summary>
        /// Differs from IsItemAlreadyBuild only for entries whose Health is below 1, because
        /// wrecked entries hold exactly 1 and still match.
        /// </summary>
        public bool IsItemAlreadyBuilded(string uid)
        {
            var some = _newBuild.GetAllBuildings().FirstOrDefault(x => x.Value.Uid.Equals(uid) && x.Health >= 1);

            return some is not null;
        }
        
        /// <summary>
        /// Counts live entries with this uid. For example, 2 matches with quantity 3 returns false,
        /// and a quantity of 0 or less always returns true.
        /// </summary>
        public bool IsBuild(string uid, int quantity)
        {
            var some = _newBuild.GetAllBuildings().Where(x => x.Value.Uid.Equals(uid) && x.Health >= 1);
            return some.Count() >= quantity;
        }

        /// <summary>
        /// Includes wrecked buildings, which keep Health 1.
        /// </summary>
        public List<NewBuildFullValue> GetAll()
        {
            var candidatesAll = _newBuild.GetAllBuildings().Where(t => t.Health >= 1).ToList();
            return candidatesAll;
        }

        /// <summary>
        /// Returns null when no entry has this instanceId.
        /// </summary>
        public NewBuildFullValue Get(int instanceId)
        {
            var some = _newBuild.GetAllBuildings().FirstOrDefault(x => x.Value.InstanceId == instanceId);
            return some;
        }

        /// <summary>
        /// Within each 10-unit neighbour, it tests whether the position lies in that building's
        /// footprint, using Scale.x as width and Scale.z as height. It then checks the type, and
        /// the first full match returns true. An empty types array always gives false.
        /// </summary>
        public bool IsDataCollide(Vector3 size, Vector3 position, params NewConstructionTypes[] types)
        {
            var result = false;
            var all = _newBuild.GetAllBuildings().Where(x => x.Health >= 1).ToList();
            
            foreach (var everyFullValue in all)
            {
                var distance = Vector3.Distance(everyFullValue.Object.transform.position, position);

                if (distance > 10f) continue;
                
                var goPosition = everyFullValue.Object.transform.position;
                var width = everyFullValue.Value.Scale.x;
                var height = everyFullValue.Value.Scale.z;
                var isInRange = Availability.InBox(position, goPosition, width, height);

                if (!isInRange) continue;
                
                var itIsType = types.Any(z => z == everyFullValue.Type);

                if (!itIsType) continue;
                    
                result = true;
                break;

            }

            return result;;
        }

        /// <summary>
        /// The buildings that make ground to stand on (floors and foundations).
        /// </summary>
        public List<NewBuildFullValue> CurrentReservedGround => _newBuild.GetAllBuildings()
            .Where(building => building.Object != null && building.Type is NewConstructionTypes.Floor or NewConstructionTypes.Foundation).ToList();

        /// <summary>
        /// A point a unit above a ground building (a random one when random is set), or the origin
        /// when there is none.
        /// </summary>
        public Vector3 GetPositionAboveGround(bool random)
        {
            var ground = CurrentReservedGround;
            if (ground.Count == 0) return Vector3.zero;
            // Random.Range with int arguments excludes its upper bound, so the index stays in
            // 0..Count-1. Without random, the first ground entry in list order is used.
            var building = random ? ground[UnityEngine.Random.Range(0, ground.Count)] : ground[0];
            return building.Object.transform.position + Vector3.up;
        }

        /// <summary>
        /// What the last placed building took: the resources whose particles show while one like it is built.
        /// </summary>
        public BuildRecipe GetRecipe() => new BuildRecipe
        {
            resourceParticleEffects = GetAll().LastOrDefault()?.Value?.Data?.NeedResources?.Select(x => x.Thing.Value).ToList()
                ?? new List<string>()
        };

        /// <summary>
        /// Holder whose only field GetRecipe fills. The ?? fallback there makes that list empty
        /// rather than null when the chain yields nothing.
        /// </summary>
        public class BuildRecipe
        {
            public List<string> resourceParticleEffects;
        }

        /// <summary>
        /// The save the crafts started here go to, and the signal that starts them.
        /// </summary>
        public string SaveTag;

        /// <summary>
        /// The field is readonly and created with the helper, so every caller that reaches this
        /// helper uses this one dispatcher instance.
        /// </summary>
        public readonly global::Survival.Signals.StartCraftingSignal.Dispatcher StartCraftingSignal = new global::Survival.Signals.StartCraftingSignal.Dispatcher();
    }
}
