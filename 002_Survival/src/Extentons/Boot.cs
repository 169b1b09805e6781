using UnityEngine;

namespace Extentons
{
    /// <summary>
    /// Start-up flags; DevelopmentBuild is true in a development (debug) build.
    /// </summary>
    public static class Boot
    {
        public static bool DevelopmentBuild => Debug.isDebugBuild;
    }
}
