/*
 * Reports whether Unity says the game runs on a mobile platform.
 */
using UnityEngine;

namespace Other
{
    public static class Utils
    {
        public static bool IsMobilePlatform() => Application.isMobilePlatform;
    }
}
