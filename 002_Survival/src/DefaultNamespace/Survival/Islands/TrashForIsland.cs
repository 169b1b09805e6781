using System;
using UnityEngine;

namespace DefaultNamespace.Survival.Islands
{
    [Serializable]
    public class TrashForIsland
    {
        public string Uid;
        /// <summary>
        /// HideInInspector keeps Place serialized but out of the Inspector, so it isn't edited
        /// there.
        /// </summary>
        [HideInInspector] public int Place;
        public int Count;
        public bool Active;
        /// <summary>
        /// The scale (x, y, z) and, in w, the place slot.
        /// </summary>
        public Vector4 position;

        public TrashForIsland()
        {
        }

        public TrashForIsland(string uid, int count, bool active, Vector4 position)
        {
            Uid = uid;
            Count = count;
            Active = active;
            this.position = position;
            Place = (int)position.w;
        }
    }
}
