namespace Survival.Map
{
    /// <summary>
    /// The map's whole numbers in UnityEngine.PlayerPrefs, saved at once.
    /// </summary>
    public static class EPlayerPrefs
    {
        public static int GetInt(string key) => UnityEngine.PlayerPrefs.GetInt(key);

        public static void SetInt(string key, int value)
        {
            UnityEngine.PlayerPrefs.SetInt(key, value);
            UnityEngine.PlayerPrefs.Save();
        }
    }
}
