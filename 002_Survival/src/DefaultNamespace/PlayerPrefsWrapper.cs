using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// The game's way to player prefs: a string saved here is saved at once.
    /// </summary>
    public static class PlayerPrefsWrapper
    {
        public static bool HasKey(string key) => PlayerPrefs.HasKey(key);

        public static string GetString(string key) => PlayerPrefs.GetString(key);

        public static void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
            PlayerPrefs.Save();
        }
    }
}
