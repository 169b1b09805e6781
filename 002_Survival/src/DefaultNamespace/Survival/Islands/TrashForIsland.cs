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
    }
}
