using UnityEngine;

namespace Survival.Helpers
{
    /// <summary>
    /// The game's own store page.
    /// </summary>
    public static class GameVersion
    {
        public static void OpenGooglePlay()
        {
            Application.OpenURL("market://details?id=" + Application.identifier);
        }
    }
}
