/*
 * Serializable placement record holding a uid, a unique number and a world position.
 */
using System;
using UnityEngine;

namespace DefaultNamespace
{
    [Serializable]
    public class PlaceValue
    {
        /// <summary>
        /// Excluded from serialization, so after loading it holds 0.
        /// </summary>
        [NonSerialized]
        public int SessionUnique;
        public int Unique;
        public string PlaceUid;
        public Vector3 Position;
    }
}
