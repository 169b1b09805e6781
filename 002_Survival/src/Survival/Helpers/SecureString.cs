namespace Survival.Helpers
{
    /// <summary>
    /// Strings the game keeps in the player prefs under a group's key; RemovePrefis clears a group.
    /// </summary>
    public static class SecureString
    {
        public static void RemovePrefis(string group)
        {
            UnityEngine.PlayerPrefs.DeleteKey(group);
            UnityEngine.PlayerPrefs.Save();
        }
    }
}
