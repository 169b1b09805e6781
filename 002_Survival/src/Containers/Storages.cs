using System.Collections.Generic;

namespace Containers
{
    /// <summary>
    /// Every storage made, by its uid, for the containers that look another one up.
    /// </summary>
    public static class Storages
    {
        private static readonly Dictionary<string, IStorage> _all = new Dictionary<string, IStorage>();

        public static void Add(IStorage storage)
        {
            if (storage.Uid != null) _all[storage.Uid] = storage;
        }

        public static bool TryGetValue(string uid, out IStorage storage) => _all.TryGetValue(uid ?? "", out storage);
    }
}
