/*
 * Spawns enemies from Resources prefabs under a shared "Enemies" transform and keeps a registry of
 * their managers keyed by GameObject instance id. Initialize must run before Create or any lookup,
 * since it builds the registry. Create re-resolves the parent on each call, builds or reuses the
 * body, wires a model copy into a manager and registers it. Destroy tears down, kills and removes
 * one enemy, and outside the tutorial scene also grants experience and counts the kill.
 * DestroyAllEnemies only tears down managers and empties the registry. The lookup methods read the
 * same dictionary by GameObject, id, parsed string id or uid kind.
 */
using System;
using System.Collections.Generic;
using Acme.Utils;
using DamageSystem;
using Debugging;
using DefaultNamespace.JIK;
using DefaultNamespace.Survival.Ai.Enemy.SharkMove;
using DropContainers;
using Markers.Models;
using Markers.WinkSystem;
using Statistics.Signals;
using Survival.Ai.EnemyBirds;
using Survival.Ai.EnemyShark;
using Survival.Ai.Components.Interfaces;
using Survival.Ai.Spider;
using Survival.Ai.Enemy.Interfaces;
using Survival.Ai.Enemy.Models;
using Survival.Islands.Data.Enemies;
using Survival.Signals;
using Survival.Views;
using Survival.Widgets.UI.Controll;
using Survival.Windows.Panels;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using Zenject;
using Action = System.Action;
using Debug = UnityEngine.Debug;
using Object = System.Object;
using Random = System.Random;

namespace Survival.Ai.Enemy
{
    public class EnemyFabric : IInitializable
    {
        private readonly Managers _managers;
        private readonly SceneMarkerSystem _sceneMarkerSystem;
        private readonly ExperienceManager _experienceManager;
        private readonly EnemyModels _enemy;
        private readonly DiContainer _di;
        private readonly StatisticsInc _statisticsInc;
        private readonly DropContainerManager _containerManager;
        private readonly EnemyDestroy _enemyDestroy;
        private readonly GameTimer _gameTimer;

        private Transform _parent;

        /// <summary>
        /// Registry of live enemies, keyed by the body's GameObject.GetInstanceID(); every lookup
        /// and Destroy uses this key.
        /// </summary>
        private Dictionary<int, IEnemyManager> _enemies;

        public void Initialize()
        {
            try
            {
                _enemies = new Dictionary<int, IEnemyManager>();
                CreateParent();
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        private void CreateParent()
        {
            try
            {
                // Without a LocateRoot in the scene nothing changes, so _parent keeps its previous
                // value, which is null before any successful call.
                if (GameObject.FindObjectOfType<LocateRoot>() == null)
                {
                    return;
                }

                // Reuses an existing "Enemies" child of the decorations root; otherwise a new one
                // is made at the world origin with no rotation.
                if (GameObject.Find(Constants.DECORATIONS_ROOT).transform.Find("Enemies") != null)
                {
                    _parent = GameObject.Find(Constants.DECORATIONS_ROOT).transform.Find("Enemies");
                    return;
                }

                var go = new GameObject("Enemies");
                go.transform.SetParent(GameObject.Find(Constants.DECORATIONS_ROOT).transform);
                go.transform.position = Vector3.zero;
                go.transform.rotation = Quaternion.Euler(0, 0, 0);
                _parent = go.transform;
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        /// <summary>
        /// ARCTIC_SHRAK and SPIDER are handled; any other uid returns null. A child already named after
        /// the prefab is reused rather than instantiated again, so there is at most one shark per
        /// prefab name under _parent.
        /// </summary>
        public IEnemyManager Create(string uid, Vector3 point, Vector3 angle)
        {
            CreateParent();
            switch (uid)
            {
                case Constants.Enemies.ARCTIC_SHRAK:
                    {
                        var body = Resources.Load<GameObject>(Constants.Enemies.PREFAB + uid);
                        var shark = _parent.Find(body.name);
                        if (shark == null)
                        {
                            shark = _di.InstantiatePrefab(body, _parent).transform;
                            shark.name = body.name;
                        }

                        // The rotation that remains is LookRotation(point). It treats the spawn
                        // point as a direction from the world origin and replaces the angle set
                        // here.
                        shark.localEulerAngles = angle;
                        var newRotation = Quaternion.LookRotation(point);
                        shark.localRotation = newRotation;
                        shark.position = point;
                        shark.gameObject.SetActive(true);
                        shark.parent = _parent;
                        // Movement components are rebuilt on every call, so a reused shark gets a
                        // fresh SharkMove. Its uid is the Transform's instance id, not the
                        // GameObject id used as the registry key.
                        shark.DestroySharkMove();
                        shark.gameObject.AddComponent<JIKSystem>();
                        shark.gameObject.AddComponent<SharkMove>();
                        shark.gameObject.GetComponent<SharkMove>().SetUid(shark.GetInstanceID().ToString());
                        IEnemyManager managerShark = shark.GetComponent<SharkManager>();
                        if (managerShark == null)
                        {
                            // A shark whose prefab holds no manager of its own is the raft's, made as the spider's is.
                            var model = _enemy.GetModel(uid).Copy();
                            model.Init(shark.gameObject);
                            managerShark = _di.Instantiate<DefaultNamespace.Survival.Ai.EnemyShark.ManagerEnemyShark>();
                            managerShark.Initialiaze(shark.gameObject, model);
                            managerShark.StartEnemy();
                        }
                        // Indexer assignment overwrites the entry of a reused shark instead of
                        // throwing on the duplicate key.
                        _enemies[shark.gameObject.GetInstanceID()] = managerShark;
                        return managerShark;
                    }
                case Constants.Enemies.SPIDER:
                    {
                        // Spiders are always newly instantiated, so each call adds a separate
                        // registry entry.
                        var spider = _di.InstantiatePrefab(Resources.Load<GameObject>(Constants.Enemies.PREFAB + uid), _parent);
                        spider.transform.position = point;
                        spider.transform.eulerAngles = angle;
                        var model = _enemy.GetModel(uid).Copy();
                        model.Init(spider);
                        model.ModelMortal = spider.GetComponent<IMortal>();
                        model.WorldPosition = spider.transform;
                        var manager = _di.Instantiate<EnemyManager>();
                        // Registered before Initialiaze; unlike the fallback shark manager,
                        // StartEnemy is not called here.
                        _enemies[spider.GetInstanceID()] = manager;
                        manager.Initialiaze(spider, model);
                        return manager;
                    }
            }

            return null;
        }

        public void Destroy(GameObject obj, bool player = true)
        {
            try
            {
                // The lookup comes first, so an obj with no registry entry, or a null reference,
                // throws before anything is torn down.
                var manager = GetManager(obj);
                manager.Destroy();
                // Unity's == treats a destroyed GameObject as null. Such an enemy gets
                // manager.Destroy() but no Death, reward or statistic, and it stays in the
                // registry.
                if (obj == null)
                {
                    return;
                }

                var dd = _enemies[obj.GetInstanceID()];
                dd.Death();
                _enemies.Remove(obj.GetInstanceID());
                dd?.SafeDestroy();
                // In the tutorial scene the enemy is removed without experience, kill statistic or
                // the last-enemy signal.
                if (SceneManager.GetActiveScene().name == SceneController.TUTORIAL_SCENE)
                {
                    return;
                }

                var experience = UnityEngine.Random.Range(_enemy.Min, _enemy.Max);
                _experienceManager.CreateMove(experience, obj.transform.position, player, () => { });
                _statisticsInc.Fire(Constants.Enemies.KILLED);
                // Fires only when this removal empties the registry, passing the manager just
                // removed.
                if (_enemies.Count == 0)
                {
                    _enemyDestroy.Fire(dd, false);
                }
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        public void DestroyAllEnemies()
        {
            try
            {
                // Calls only each manager's Destroy, with no Death, reward or signals. The
                // registry is cleared only after the loop, so a throw midway leaves every entry in
                // place.
                foreach (var source in _enemies.Values)
                {
                    source.Destroy();
                }

                _enemies.Clear();
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        public IEnemyManager GetManager(GameObject obj)
        {
            try
            {
                // A missing key raises KeyNotFoundException, which is rethrown wrapped in
                // DefaultCodeException.
                return _enemies[obj.GetInstanceID()];
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        public IEnemyManager GetManager(int id)
        {
            try
            {
                return _enemies[id];
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        public Dictionary<int, IEnemyManager> GetManagers()
        {
            try
            {
                // Returns the live registry itself, so changes a caller makes change the factory's
                // own state.
                return _enemies;
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        public bool HasManager(string uid)
        {
            try
            {
                // Answers only whether the uid is a known kind (ARCTIC_SHRAK or SPIDER), not
                // whether such an enemy is currently registered.
                return GetTypeManager(uid) != TypeManager.UNKNOWN;
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        private IEnemyManager GetManager(TypeManager type)
        {
            try
            {
                // Returns the first match in dictionary enumeration order. Only Shark and
                // BirdEagle are matched, so other kinds yield null.
                foreach (var enemy in _enemies.Values)
                {
                    if (type == TypeManager.Shark && enemy is SharkManager)
                    {
                        return enemy;
                    }

                    if (type == TypeManager.BirdEagle && enemy is BirdEagleManager)
                    {
                        return enemy;
                    }
                }

                return null;
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        private TypeManager GetTypeManager (string uid)
        {
            switch(uid) {
                case Constants.Enemies.ARCTIC_SHRAK:
                {
                    return TypeManager.Shark;
                }
                case Constants.Enemies.SPIDER:
                {
                    return TypeManager.Spider;
                }
                default:
                {
                    return TypeManager.UNKNOWN;
                }
            }
        }

        private IEnemyManager GetManager(string uid)
        {
            try
            {
                // The uid is the decimal instance id, so "4512" looks up key 4512. A non-numeric
                // string throws FormatException, while an unknown id gives null.
                var id = int.Parse(uid);
                return _enemies.ContainsKey(id) ? _enemies[id] : null;
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        public IEnemyManager GetEnemy(string uid)
        {
            try
            {
                var enemy = GetManager(uid);

                // Only a SharkManager whose _type is not Dangerous is returned; null, other
                // manager types and dangerous sharks all give null.
                if (enemy is SharkManager)
                {
                    if (((SharkManager)enemy)._type == SharkTypes.Dangerous)
                    {
                        return null;
                    }

                    return (SharkManager)enemy;
                }

                return null;
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        /// <summary>
        /// The prefab of an enemy of that kind.
        /// </summary>
        public GameObject GetEnemyPrefab(EnemyType type) => Resources.Load<GameObject>(Constants.Enemies.PREFAB + type);
    }
}
