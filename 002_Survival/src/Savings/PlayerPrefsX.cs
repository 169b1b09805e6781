using UnityEngine;

namespace Savings
{
    /// <summary>
    /// Flags kept in the player prefs as 0 or 1.
    /// </summary>
    public static class PlayerPrefsX
    {
        public static class Utils
        {
            public static bool GetBool(string key) => PlayerPrefs.GetInt(key, 0) == 1;
        }
    }
}
