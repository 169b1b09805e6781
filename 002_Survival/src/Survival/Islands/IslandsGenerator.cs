/*
 * Tracks the live island managers and creates or destroys islands in response to IslandsSystem
 * events and direct calls. It can fill in missing islands around an island id or rebuild the set
 * for a spawn anchor, and it records the island the player is sent to in CurrentSpawing.
 * Initialize must run first, because the manager list stays null until it does.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Survival.Islands.Data;
using Survival.Helpers;
using UnityEngine;
using Helpers;
using System.Collections;
using UniRx;
using Survival.Islands.View;
using Survival.GlobalMap.Data;
using Zenject;
using DefaultNamespace;
using UnityEngine.AI;
using Survival.GlobalMap.MapView;
using Survival.GlobalMap;

namespace Survival.Islands
{
    public class IslandsGenerator : IInitializable
    {
        private readonly IslandsFabric _fabric;
        private readonly IslandsSystem _islandsSystem;

        private bool _stopCreateTutorialIslands;
        private List<IslandManager> _islandManagers;

        public List<IslandManager> IslandManagers
        {
            get { return _islandManagers; }
        }

        /// <summary>
        /// Returns null when no tutorial island exists.
        /// </summary>
        public IslandManager GetTutorialIsland()
        {
            return IslandManagers
                .FirstOrDefault(x => x.GetModel().IslandType == IslandTypes.Tutorial);
        }

        public void Initialize()
        {
            _islandManagers = _islandsSystem.Managers;
            _islandsSystem.DisableEnemiesChanged += islandManagers =>
            {
                DestroyIslands(islandManagers);
                _islandManagers.RemoveAll(x => islandManagers.Contains(x));
            };
            _islandsSystem.UpdateMarkers += UpdateMarkers;
           // Indexes that already have a manager are ignored, so repeated requests create no
           // duplicates.
           _islandsSystem.CreateIslands += index =>
            {
                if (_islandManagers.Any(x => x.GetModel().Index == index))
                    return;
                
                CreateIsland(index);
            };
        }
        /// <summary>
        /// Tears down the manager first, then drops it from the list, then destroys its view
        /// GameObject; Unity destroys the object at the end of the frame.
        /// </summary>
        private void DestroyIslands(IEnumerable<IslandManager> islands)
        {
            foreach (var island in islands)
            {
                island.DestroyIsland();
                _islandManagers.Remove(island);
                MonoBehaviour.Destroy(island.IslandView.gameObject);
            }
        }

        public void DestroyAllIslands()
        {
            // Copies the list first, because DestroyIslands removes entries from the same list
            // while it iterates.
            DestroyIslands(IslandManagers.ToList());
        }

        public void CreateAbsentIslands(int islandId)
        {
            var centerIndex = new Index(islandId);
            var neededIndexes = _islandsSystem.GetCoveredIndexes(centerIndex);

            foreach (var index in neededIndexes)
            {
                var alreadyExists = _islandManagers.Any(islandManager =>
                    islandManager.GetModel().Index == index);

                if (alreadyExists) continue;
                CreateIsland(index);
            }
        }

        public void CreateIslandsForAnchor(int anchor)
        {
            // Island ids come as strings, and int.Parse throws FormatException on a non-numeric
            // id. Islands outside the set are destroyed before missing ones are created.
            var neededIslands = _islandsSystem.GetIslandsForAnchor(anchor).Select(int.Parse).ToList();
            var toDelete = _islandManagers.Where(m => !neededIslands.Contains(m.GetModel().Index.GetNumber())).ToList();
            DestroyIslands(toDelete);
            for (int i = 0; i < neededIslands.Count; i++)
            {
                int id = neededIslands[i];

                if (!_islandManagers.Any(m => m.GetModel().Index.GetNumber() == id))
                    CreateIsland(new Index(neededIslands[i]));
            }
        }

        private void CreateIsland(Index island)
        {
            // The save callback finds the manager with this index and calls UpdateMap on each of
            // its enemies. The returned value is the IslandManager, despite the local's name.
            var model = _fabric.CreateIsland(island, () => 
                _islandManagers.SelectApply(m => m.GetModel().Index == island, 
                    manager => manager.GetModel().Enemies.ForEach(enemy => enemy.UpdateMap())));
            Debug.Log($"Создаем остров {island.GetNumber()} с индексом {model.GetModel().Index.GetNumber()}");
            _islandManagers.Add(model);
        }

        public void RegenerateIsland(Index island)
        {
            var manager = _islandManagers.FirstOrDefault(x => x.GetModel().Index == island);

            if (manager != null)
            {
                // The old save callback is handed to the rebuilt manager, so saving behaves the
                // same after the rebuild.
                var save = manager.Save;

                manager.DestroyIsland();
                _islandManagers.Remove(manager);
                MonoBehaviour.Destroy(manager.IslandView.gameObject);
                
                var model = _fabric.CreateIsland(island, save);

                _islandManagers.Add(model);
            }

            // Runs only when a manager was rebuilt, so StartIsland(Index) finds a result.
            if (manager != null)
                StartIsland(island);
        }

        private void CheckSwimToIsland()
        {
        }

        public void StartIsland(Index index)
        {
            // The index must belong to an existing manager; otherwise position is null and
            // GetModel throws NullReferenceException.
            var position = _islandManagers.FirstOrDefault(i => i.GetModel().Index == index);
            CurrentSpawing = position;
            StartIsland(position.GetModel().Position);
        }

        public void StartIsland(Vector3 position)
        {
            // Moves 3 units toward the world origin, so (10, 0, 0) becomes (7, 0, 0); a point
            // closer than 3 units lands on the origin. The height is then taken from the first
            // manager.
            var pos = Vector3.MoveTowards(position,  Vector3.zero, 3f);
            pos.y = _islandsSystem.Managers[0].GetModel().Position.y;
            _islandsSystem.PlayerManager.SetPosition(PositionType.Raft);
            _islandsSystem.PlayerManager.SetPosition(pos);
            CheckSwimToIsland();
        }

        public void UpdateMarkers()
        {
        }

        public void UpdateMarker(Index index)
        {
        }

        public IslandManager GetIsland(IslandView view)
        {
            return _islandManagers.FirstOrDefault(x => x.IslandView == view);
        }

        public void GoVisible()
        {
            // Pirate islands are left out and keep their current visibility.
            _islandManagers.Where(x => x.GetModel().IslandType != IslandTypes.PirateIsland).ForEach(x => x.GoVisible());
        }

        public int Count => _islandManagers.Count;

        /// <summary>
        /// The island the player was sent to, whose things are spawned, or none; closing it destroys it
        /// and then runs onClosed.
        /// </summary>
        public IslandManager CurrentSpawing { get; private set; }

        /// <summary>
        /// Runs onClosed even when no island is current.
        /// </summary>
        public void CloseCurrentSpawningObject(Action onClosed)
        {
            if (CurrentSpawing != null)
                DestroyIslands(new[] { CurrentSpawing });
            CurrentSpawing = null;
            onClosed?.Invoke();
        }
    }
}
