using UnityEngine;

namespace Push.Local
{
    /// <summary>
    /// The values the push providers keep between runs (the scheduled slots per push), stored in
    /// the player's prefs; a bool is kept as 1 or 0.
    /// </summary>
    public class SharedAware
    {
        public static readonly SharedAware Aware = new SharedAware();

        public int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public bool GetBool(string key, bool defaultValue = false)
        {
            return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
        }

        public void SetBool(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }
    }
}
