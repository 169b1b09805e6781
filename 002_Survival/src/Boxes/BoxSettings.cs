/*
 * Serialized box settings asset, looked up by uid.
 */
using System.Linq;
using Survival.Models;
using UnityEngine;

namespace Boxes
{
    [CreateAssetMenu(fileName = "BoxesSettings", menuName = "ScriptableObjects/Boxes/BoxSettings", order = 1)]
    public class BoxSettings : DownloadableScriptableObject
    {
        [SerializeField] private BoxSetting[] _settings;

        /// <summary>
        /// Copies the array to a list and returns the first entry whose Uid matches, or default
        /// when none does.
        /// </summary>
        public BoxSetting Get(string uid) => _settings.ToList().Find(x => x.Uid == uid);
    }
}
