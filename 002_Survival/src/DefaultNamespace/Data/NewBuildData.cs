using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DefaultNamespace.Data
{
    public class NewBuildData : ScriptableObject
    {
        /// <summary>
        /// The placed constructions whose box overlaps the box of the given size centred on position.
        /// </summary>
        public List<NewBuildValue> Collide(Vector3 position, Vector3 size)
        {
            var box = new Bounds(position, size);
            return NewCache.AllNewBuilds.Values.Where(x => new Bounds(x.Position, x.Scale).Intersects(box)).ToList();
        }
    }
}
