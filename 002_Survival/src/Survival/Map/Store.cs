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

        /// <summary>
        /// The storages of things to collect, one per kind: each keeps its objects and counts.
        /// </summary>
        public static class StorageHolder
        {
            private static readonly System.Collections.Generic.Dictionary<System.Type, Storage> _storages = new System.Collections.Generic.Dictionary<System.Type, Storage>();

            public static Storage StorageToCollectGifts<T>() =>
                _storages.TryGetValue(typeof(T), out var storage) ? storage : _storages[typeof(T)] = new Storage();
        }

        public class Storage
        {
            public readonly System.Collections.Generic.Dictionary<object, int> Objects = new System.Collections.Generic.Dictionary<object, int>();

            public void AddObject(object value, int count) => Objects[value] = (Objects.TryGetValue(value, out var had) ? had : 0) + count;
        }
    }
}
