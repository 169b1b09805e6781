/*
 * Builds island managers for the map. CreateIsland takes a generated model, fills in its index,
 * prefab, enemy list, drop containers and position, and passes it to CreateFromModel.
 * CreateFromModel instantiates the prefab under one shared tagged parent and sets up containers,
 * enemies, trash and helper objects. It then has the DI container build the IslandView and
 * IslandManager. The position is chained from the last manager in IslandsSystem.Managers, so at
 * least one manager must exist before CreateIsland is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace.Survival.Islands;
using Survival.Ai.Enemy.Models;
using Survival.GlobalMap;
using Survival.GlobalMap.Data;
using Survival.GlobalMap.MapView.MapGenerator;
using Survival.Helpers;
using Survival.Islands.Data;
using Survival.Islands.Data.Enemies;
using Survival.Islands.IslandDrop;
using Survival.Islands.View;
using UnityEngine;
using Zenject;

namespace Survival.Islands
{
    public class IslandsFabric
    {
        public const float MAX_DISTANCE = 400;
        private float _lastAngle;
        
        /// <summary>
        /// Filled lazily by GetParent and reused for every spawned island.
        /// </summary>
        private Transform _parent;
        private readonly DiContainer _di;
        private readonly IslandsEnvironmentObjects _environmentObjects;
        private readonly EnemiesOnIslands _enemiesOnIslands;
        private readonly MapIslandGenerator _mapIslandGenerator;
        private readonly IslandsSystem _islandsSystem;
        private readonly IslandDropData _islandDropData;

        /// <summary>
        /// Unity's overloaded bool check makes a destroyed parent count as missing, so a destroyed
        /// parent is looked up again or recreated at the origin. The "IslandSpawner" tag must be
        /// defined in the project's tag list, or Unity throws when the tag is assigned.
        /// </summary>
        private Transform GetParent()
        {
            if (!_parent)
            {
                var parent = GameObject.FindGameObjectWithTag("IslandSpawner");
                if (!parent)
                {
                    parent = new GameObject("IslandSpawner");
                    parent.tag = "IslandSpawner";
                    parent.transform.position = Vector3.zero;
                }

                _parent = parent.transform;
            }

            return _parent;
        }

        public IslandManager CreateIsland(Index index, Action save)
        {
            // The generator supplies the island type and the other defaults; the following lines
            // overwrite the fields that depend on the index.
            var model = _mapIslandGenerator.CreateModel();
            model.Index = index;
            model.islandGameObjectSource = model.IslandType.GetGameObject();
            model.Enemies = CreateEnemies(model.Index, model.IslandType);
            model.Containers = CreateContainersFromTable(model);
            // GetPosition calls Last() on the existing managers, which throws
            // InvalidOperationException when there are none yet.
            model.Position = GetPosition(index);
            
            return CreateFromModel(model, save);
        }

        private List<EnemyIndex> CreateEnemies(Index index, IslandTypes type)
        {
            int count = 0;
            int max = 0;
            // Neutral enemies appear only on plain Island types whose number is a multiple of
            // COUNT_ISLAND + 1, including number 0; every other island gets the aggressive count
            // and cap.
            if (type == IslandTypes.Island && index.GetNumber() % (IslandPlaceFinderService.COUNT_ISLAND + 1) == 0)
            {
                count = _enemiesOnIslands.CountNeutral.Value;
                max = _enemiesOnIslands.Neutral.Max;
            }
            else
            {
                count = _enemiesOnIslands.CountAggressive.Value;
                max = _enemiesOnIslands.Aggressive.Max;
            }

            return _islandsSystem.CreateEnemies(index, count, max);
        }

        public int GetDropContainersPrefabsCount(string uid)
        {
            // indexPrefab must lie in 0 to GetDropContainersPrefabsCount(uid) - 1, or the list
            // indexer throws ArgumentOutOfRangeException.
            return _environmentObjects.DropContainers.GetIslandContainer(uid).ContainerPrefabs.Count;
        }
        public DropContainers.DropContainerComponent GetContainer(string uid, int indexPrefab)
        {
            return _environmentObjects.DropContainers.GetIslandContainer(uid).ContainerPrefabs[indexPrefab];
        }

        /// <summary>
        /// Scales count by (1 + archipelago) and clamps the result to [0, max]; for example count
        /// 3, archipelago 2 gives 9, and with max 6 the result is 6.
        /// </summary>
        private int CheckMax(int max, int count, int archipelago, IslandTypes island)
        {
            var result = Mathf.Clamp(count + count * archipelago, 0, max);

            return result;
        }

        private int CheckMax(int max, Helpers.Range range, int archipelago, IslandTypes island)
        {
            // Draws the base count from the range first, then applies the same scaling and clamp.
            var count = range.Random();
            return CheckMax(max, count, archipelago, island);
        }

        public List<DropContainersForIsland> CreateContainersFromTable(IslandModel model)
        {
            // The island number, turned into a string, becomes the container key; level entries
            // append "_level" to it.
            return CreateContainersFromTable(model.Index.GetNumber().ToString(), model.IslandType);
        }

        public List<DropContainersForIsland> CreateContainersFromTable(string islandIndex, IslandTypes islandType)
        {
            var allData = new List<DropContainersForIsland>();

            // Every type other than Island gets an empty container list.
            if (islandType != IslandTypes.Island)
                return allData;

            GameDtbInterface.Tables.BoxesOnIslands boxesOnIslands;

            if (islandType == IslandTypes.Ruins)
                boxesOnIslands = _islandDropData.RuinBoxes;
            else
                boxesOnIslands = _islandDropData.StandardBoxes;

            // The base entry uses archipelago 0, so its count is the table count clamped to Max,
            // and its spawn chances are used unchanged.
            allData.Add(new DropContainersForIsland(islandIndex,
                EnumHelper.Enum<DropContainers.TypeDropContainers>(boxesOnIslands.TypeId).GetValue(),
                CheckMax(boxesOnIslands.Max.Value, boxesOnIslands.Count, 0, islandType),
                boxesOnIslands.Spawns));


            // Adds an entry for each level 1 to 4 and stops at the first level that is not set.
            // Keys look like "12_1" and "12_2", and counts grow by (1 + level).
            for (var i = 1; i < 5; i++)
            {
                if (SettingsHelper.GlobalSettings.Link.GetLevelOrNull(i) == null)
                    break;

                // The level value is treated as a percentage. A value of 25 adds 0.25 to every
                // spawn chance, and Clamp01 caps the sum, so 0.8 becomes 1.
                var increase = SettingsHelper.GlobalSettings.Link.GetLevelOrNull(i).Value * 0.01f;

                allData.Add(new DropContainersForIsland(islandIndex + "_" + i,
                    EnumHelper.Enum<DropContainers.TypeDropContainers>(boxesOnIslands.TypeId).GetValue(),
                    CheckMax(boxesOnIslands.Max.Value, boxesOnIslands.Count, i, islandType),
                    boxesOnIslands.Spawns.Select(x => new DropSpawn(x.Point,
                        Mathf.Clamp01(x.Chance + increase))).ToList()));
            }


            return allData;
        }

        private Vector3 GetPosition(Index island)
        {
            // The new island sits at a generated offset from the most recently added manager's
            // position, so islands form a chain from the last one.
            var distance = _mapIslandGenerator.CreateVectorBetween();

            var next = DefaultNamespace.Helpers.WorldPositionFromVectorHelper.GetNext(
                _islandsSystem.Managers.Last().GetModel().Position,
                distance);

            return next;
        }

        public IslandManager CreateFromModel(IslandModel model, Action save)
        {
            var islandGameObject = UnityEngine.Object.Instantiate(model.islandGameObjectSource, GetParent());
            islandGameObject.transform.position = model.Position;
            // This info is a fresh generator result, and its IslandType, not model.IslandType,
            // drives the container setup, the enemy type and the trash limit.
            var info = _mapIslandGenerator.CreateInfo();
            model.Containers.ForEach(x => x.Init(_environmentObjects.DropContainers, info.IslandType));
            // Casts the enum by its numeric value, so IslandTypes and EnemyTypes members must line
            // up numerically.
            model.Enemies.ForEach(x => { x.IslandIndex.Enemy = (EnemyTypes) info.IslandType; });
            var countEnemiesMax = _islandsSystem.CreateCountEnemiesMax(model.Index, model.Enemies.Count);
            var trash = CreateTrash(_environmentObjects.GetAvailableTrash(), _environmentObjects.GetMaxTrashPlacesForIsland(info.IslandType));
            var islandsAtmosphericEffectsCreator = _islandsSystem.CreateAtmosphereCreator(islandGameObject, trash);
            // The bounds form a unit cube starting at the island position, with a fixed search
            // distance of 350.
            var islandInfo = new IslandInfo(model, min: model.Position, max: model.Position + Vector3.one,
                center: model.Position, distance: 350);
            var findPointOnIsland = _islandsSystem.CreateFindPointOnIsland(islandInfo);
            var island = _di.InstantiateComponent<IslandView>(islandGameObject);
            // Zenject matches these extra arguments to IslandManager's constructor parameters by
            // type.
            var islandManager = _di.Instantiate<IslandManager>(new object[]
            {
                model, island, info, countEnemiesMax, model.Containers, trash, islandsAtmosphericEffectsCreator, findPointOnIsland, save
            });
            // A missing BoatMaker only logs an error; the manager is still returned.
            var bm = islandGameObject.GetComponentInChildren<BoatMaker>();
            if (bm != null)
                bm.Run();
            else
                Debug.LogError("Need added boatmaker " + islandGameObject.name);

            return islandManager;
        }

        /// <summary>
        /// Each trash kind gets a random number of attempts. An attempt draws an integer in [0,
        /// maxTrash) and is skipped when Probability is below it, so a Probability of maxTrash - 1
        /// or more always passes.
        /// </summary>
        private List<TrashForIsland> CreateTrash(List<Survival.Islands.Data.IslandsEnvironmentObjects.Trashes> trashes, int maxTrash)
        {
            var result = new List<TrashForIsland>();
            foreach (var trash in trashes)
            {
                var count = trash.Count.Random();
                for (int i = 0; i < count; i++)
                {
                    var chance = UnityEngine.Random.Range(0, maxTrash);
                    if (trash.Probability < chance)
                        continue;

                    // Slot 0 to 9 goes into w. Up to ten redraws try to avoid slots already taken,
                    // and after that a duplicate slot can remain.
                    var randomPlace = UnityEngine.Random.Range(0, 10);
                    for (var n = 0; n < 10; n++)
                    {
                        if (result.Any(x => x.position.w == randomPlace))
                            randomPlace = UnityEngine.Random.Range(0, 10);
                        else
                            break;
                    }

                    // The amount is a second draw from trash.Count, separate from the number of
                    // attempts. The x, y and z values are random numbers between 0.5 and 1.
                    result.Add(new TrashForIsland(trash.Uid, trash.Count.Random(), true,
                        new Vector4(UnityEngine.Random.Range(0.5f, 1f),
                            UnityEngine.Random.Range(0.5f, 1f),
                            UnityEngine.Random.Range(0.5f, 1f),
                            randomPlace)));
                }
            }


            return result;
        }
    }
}
