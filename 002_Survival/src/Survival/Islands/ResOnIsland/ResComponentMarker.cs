using System.Collections.Generic;
using UnityEngine;

namespace Survival.Islands.ResOnIsland
{
    /// <summary>
    /// Scene data for a harvestable resource: the tools that work on it, the hits it takes, and its
    /// sounds.
    /// </summary>
    public class ResComponentMarker : MonoBehaviour
    {
        public string Uid;
        public List<string> Tools;
        public int BlowCount;
        public string SoundPick;
        public string SoundDepletion;
        public string Location;
        public int Durability;

        /// <summary>
        /// The body that lets the resource fall once its ground is gone.
        /// </summary>
        public Rigidbody Rb;

        /// <summary>
        /// A hit on the resource, with the quantity it gives.
        /// </summary>
        public event System.Action<ResComponentMarker, int> OnResHit;
    }
}
