using UnityEngine;

namespace Acme.Debugging
{
    /// <summary>
    /// The developer's panel of watched values: each line is a title under a group, with its values.
    /// </summary>
    public static class DebugPanel
    {
        public static void Log(string title, string group, params object[] values) =>
            Debug.Log($"[{group}] {title}: {string.Join(", ", values)}");
    }
}
