/*
 * Destroys every child object under the given transforms, keeping the roots themselves; null roots
 * are skipped.
 */
using UnityEngine;

namespace Acme.Utils
{
    /// <summary>
    /// Destroys what the roots hold.
    /// </summary>
    public static class Disposer
    {
        public static void DisposeAll(params Transform[] roots)
        {
            foreach (var root in roots)
            {
                if (root == null)
                    continue;
                // Walks backwards, so the remaining indexes stay valid.
                for (var i = root.childCount - 1; i >= 0; i--)
                    Object.Destroy(root.GetChild(i).gameObject);
            }
        }
    }
}
