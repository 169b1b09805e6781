using System.Linq;
using Containers.Models;
using Things.Models;
using UnityEngine;

namespace Containers
{
    /// <summary>
    /// Values a storage keeps beside its cells (a funded box's product, its prizes given...), saved under the
    /// storage's uid; and an item put into its first cell that takes it.
    /// </summary>
    public static class StorageValues
    {
        private static string Key(IStorage storage, string key) => $"storage.{storage.Uid}.{key}";

        public static string Get(this IStorage storage, string key) =>
            PlayerPrefs.HasKey(Key(storage, key)) ? PlayerPrefs.GetString(Key(storage, key)) : null;

        public static int Get(this IStorage storage, string key, int defaultValue) =>
            int.TryParse(storage.Get(key), out var value) ? value : defaultValue;

        /// <summary>
        /// A list value (kept as its parts joined by ';').
        /// </summary>
        public static T Get<T>(this IStorage storage, string key) where T : class =>
            (storage.Get(key)?.Split(';') ?? new string[0]) as T;

        public static void Set(this IStorage storage, string key, string value) => PlayerPrefs.SetString(Key(storage, key), value);

        public static void Set(this IStorage storage, string key, int value) => storage.Set(key, value.ToString());

        public static bool Add(this IStorage storage, Item item) =>
            storage.Any(cell => cell.Put(item.Uid, item.Amount, item.Durability));

        /// <summary>
        /// "key:value" parts as a dictionary.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> ConvertToDictionary(this string[] pairs) =>
            pairs.Select(pair => pair.Split(':')).Where(pair => pair.Length == 2).ToDictionary(pair => pair[0], pair => pair[1]);
    }
}
