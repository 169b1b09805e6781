using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// The player's progress kept on the device, by key (an empty text where none is kept).
    /// </summary>
    public class MasterProgress
    {
        private static readonly MasterProgress Data = new MasterProgress();

        public static MasterProgress GetData() => Data;

        public string GetString(string key) => PlayerPrefs.GetString(key, string.Empty);
    }
}
