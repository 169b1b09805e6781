/*
 * An asset of serialized pickables that can be looked up by uid or filtered out by uid.
 */
using System.Linq;
using UnityEngine;

namespace Survival.Models
{
    [CreateAssetMenu]
    public class Pickables : ScriptableObject
    {
        [SerializeField] private Pickable[] _pickables;

        public IPickable Get(string uid)
        {
            // Returns the first pickable whose uid matches, or null if none does.
            return _pickables.FirstOrDefault(x => x.Uid == uid);
        }

        /// <summary>
        /// The pickable of the uid is taken away.
        /// </summary>
        public void Remove(string uid)
        {
            // Builds a new array without every entry of that uid, so duplicates are removed too.
            _pickables = _pickables.Where(x => x.Uid != uid).ToArray();
        }
    }
}
