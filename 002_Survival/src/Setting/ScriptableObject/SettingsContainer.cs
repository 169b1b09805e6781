using Setting.Models;
using UnityEngine;

namespace Setting.ScriptableObject
{
    /// <summary>
    /// The settings asset loaded from Resources ("SettingsContainer"); GameSettings copies its loaded
    /// values into the settings it holds.
    /// </summary>
    [CreateAssetMenu(fileName = "SettingsContainer", menuName = "Settings/SettingsContainer")]
    public class SettingsContainer : UnityEngine.ScriptableObject
    {
        public GameSettings gameSettings;
    }
}
