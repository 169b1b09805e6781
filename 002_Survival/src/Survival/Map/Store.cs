using UnityEngine;

namespace Survival.Map
{
    /// <summary>
    /// The map scene's store, made by MapInstaller over the side panel's storage.
    /// </summary>
    public class Store
    {
        private readonly Transform _storage;

        public Store(Transform storage)
        {
            _storage = storage;
        }
    }
}
