/*
 * Spawns FX prefabs looked up by uid in the database and parents every instance under a container
 * object created in Initialize. Initialize must therefore run before any spawn.
 */
using UnityEngine;
using Zenject;

namespace FX
{
    public class FxSpawner : IInitializable
    {
        private readonly FxDatabase _database;
        private Transform _parent;

        public void Initialize()
        {
            _parent = new GameObject("FX Spawner Container").transform;
        }

        public void SpawnShot(Vector3 position, Quaternion rotation)
        {
            // Shortcut that spawns the effect registered under the SHOT uid.
            Spawn(FxUid.SHOT, position, rotation);
        }

        public void Spawn(string uid, Vector3 position, Quaternion rotaion)
        {
            var source = _database.Sources[uid];
            // A null database entry logs an error and spawns nothing.
            if (source == null)
            {
                Debug.LogError("unknown FX uid '" + uid + "'");
                return;
            }

            GameObject.Instantiate(source.Prefab, position, rotaion, _parent);
        }
    }
}
