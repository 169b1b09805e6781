/*
 * Keeps a serialized list of drop generator values, each tied to a location uid, and offers a
 * lookup by one uid or a dictionary of all of them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

namespace Data.Location.Data
{
    [CreateAssetMenu(fileName = "DropGeneratorData", menuName = "Data/DropGeneratorData")]
    public class DropGeneratorData : Survival.Models.DownloadableScriptableObject
    {
        [FormerlySerializedAs("_data")]
        [SerializeField] private List<DropGeneratorValue> _data;

        public DropGeneratorValue Get(string uid) => _data.Find(x => x.LocationUid == uid);

        /// <summary>
        /// The values by their uid.
        /// </summary>
        public Dictionary<string, DropGeneratorValue> GetData()
        {
            var data = new Dictionary<string, DropGeneratorValue>();
            // Later entries with the same uid overwrite earlier ones here, while Get returns the
            // first match.
            foreach (var value in _data)
                data[value.LocationUid] = value;
            return data;
        }
    }
}
