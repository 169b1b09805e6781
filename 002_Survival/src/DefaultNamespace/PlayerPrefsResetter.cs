using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Clears the saved preferences once when the game runs under a new version.
    /// </summary>
    public class PlayerPrefsResetter
    {
        private const string VERSION_KEY = "prefs.version";

        public void ResetPlayerPrefsIfIsNewVersion()
        {
            if (PlayerPrefs.GetString(VERSION_KEY, Application.version) != Application.version)
                PlayerPrefs.DeleteAll();

            PlayerPrefs.SetString(VERSION_KEY, Application.version);
        }
    }
}
