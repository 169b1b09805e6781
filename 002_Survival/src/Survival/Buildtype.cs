using UnityEngine;

namespace Survival
{
    /// <summary>
    /// The kind of build the game runs in.
    /// </summary>
    public static class Buildtype
    {
        public static bool IsDebug() => Debug.isDebugBuild;
    }
}
