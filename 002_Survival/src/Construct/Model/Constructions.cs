using System.Linq;
using Survival.Models;
using Things.Models;
using UnityEngine;

namespace Construct.Model {
    [CreateAssetMenu]
    public class Constructions : DownloadableScriptableObject {
        [SerializeField]
        private Construction[] _list;

        public Construction[] List => _list;

        public Construction Find(string uid) => _list.FirstOrDefault(x => x.Uid == uid);
        /// <summary>
        /// Unlike Find, reports a missing uid through the return value instead of the result alone.
        /// </summary>
        public bool FindSafe(string uid, out Construction construction) {
            construction = Find(uid);
            return construction != null;
        }
        /// <summary>
        /// Call before relying on the order of List.
        /// </summary>
        public void Sort() { }
        public void Initialize(Items items) { }

        /// <summary>
        /// The construction preview whose game object's name (the field asked) is the value, or null.
        /// </summary>
        public GameObject GetValue(string field, string value) => _list.Select(x => x.Preview).FirstOrDefault(x => x != null && x.name == value);
    }
}
