/*
 * Holds the tool entries the arms use, looked up by name through Get or the string indexer, beside
 * a separate array of tool settings.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Serialization;

namespace Survival.Models
{
    [CreateAssetMenu(menuName = ApplicationModel.APP_NAME + "/Arms Data", fileName = "ArmsData")]
    public class ArmsData : ScriptableObject
    {
        [FormerlySerializedAs("Prefabs")]
        public Tools[] List;

        public Tools Get(string name)
        {
            // First throws when no entry has that name.
            return List.First(x => x.Name == name);
        }

        /// <summary>The tool prefabs the arms draw, one instance each.</summary>
        public ToolsSettings[] Tools = new ToolsSettings[0];

        public Tools this[string uid] => Get(uid);
    }
}
