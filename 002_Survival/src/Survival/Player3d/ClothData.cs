/*
 * A Unity asset that holds a catalogue of Cloth entries and a list of default uids. Each uid
 * lookup scans the list with FirstOrDefault, so an unknown uid gives null.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Things.Enums;

namespace Survival.Player3d
{
    [CreateAssetMenu(menuName = "Scales/Cloth/Data")]
    public class ClothData : ScriptableObject
    {
        [SerializeField] private List<string> _defaultSet;
        [SerializeField] private List<Cloth> _clothData;

        public Cloth GetCloth(string uid)
		{
            return _clothData.FirstOrDefault(c => c.Uid == uid);
		}

		public List<Cloth> GetClothByType(ThingClass type)
		{
            return _clothData.Where(c => c.Type == type).ToList();
        }

        public List<Cloth> GetAll()
		{
            // Returns the serialized list itself, so any change a caller makes edits the asset's
            // data.
            return _clothData;
        }

        public List<Cloth> GetDefaultSet()
		{
            // Each default uid is resolved through GetCloth, so an unknown uid becomes a null
            // entry at the same position.
            return _defaultSet.Select(GetCloth).ToList();
        }

        public bool Contains(string name)
		{
            return GetCloth(name) != null;
        }

        public Cloth this[string uid] => GetCloth(uid);

        /// <summary>
        /// The catalogue by uid.
        /// </summary>
        public Dictionary<string, Cloth> Data => _clothData.ToDictionary(c => c.Uid);
	}
}
