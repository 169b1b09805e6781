using System.Collections.Generic;
using UnityEngine;

namespace Survival.Utils
{
    public static class Extensions
    {
        /// <summary>The first child of that name at any depth, or null.</summary>
        public static Transform FindChildRecursively(this Transform parent, string name)
        {
            foreach (Transform child in parent)
            {
                if (child.name == name)
                    return child;
                var found = child.FindChildRecursively(name);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>The child at that path ("a/b"), its first step looked for at any depth.</summary>
        public static Transform Search(this Transform parent, string path)
        {
            var i = path.IndexOf('/');
            var first = parent.FindChildRecursively(i < 0 ? path : path.Substring(0, i));
            return first == null || i < 0 ? first : first.Find(path.Substring(i + 1));
        }

        /// <summary>An enumerator standing on the first entry, when there is one.</summary>
        public static bool TryGetEnumerator<TKey, TValue>(this Dictionary<TKey, TValue> dict,
            out Dictionary<TKey, TValue>.Enumerator e)
        {
            e = dict.GetEnumerator();
            return e.MoveNext();
        }
    }
}
