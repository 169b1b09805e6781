using System;
using Acme.Helpers;
using Things.Models;
using UnityEngine;

namespace Construct.Model {
    [Serializable]
    public class Construction {
        public string Uid;

        [EnumFlagsList]
        public Air Placement;

        public SectionType SectionType;
        /// <summary>
        /// Section type this construction needs beneath or beside it to be supported.
        /// </summary>
        public SectionType SupprotType;

        [SerializeField]
        private ConstructionKind _kind;

        /// <summary>
        /// Size and Shift are ignored for platform pieces.
        /// </summary>
        [Header("Non needed for platform")]
        public Vector3 Size;
        [Header("Non needed for platform")]
        public Vector3 Shift;

        /// <summary>
        /// One entry per level; MaxLevel is derived from this array.
        /// </summary>
        public Upgrade[] Upgrades;

        /// <summary>
        /// The ghost shown while the construction is being placed.
        /// </summary>
        public GameObject Preview;

        public ConstructionKind Kind => default;
        public int MaxLevel => default;

        public enum ConstructionKind { Structure, Ladder }

        /// <summary>
        /// Angle is in degrees and defaults to no rotation.
        /// </summary>
        public Section GetSection(Location location, int angle = 0) => default;

        [Serializable]
        public class Upgrade {
            public int Level;
            public Ingredient[] Ingredients;
            public string Icon;
        }

        /// <summary>
        /// While it is placed: whether it can stand where it is, the cell it is built from, and whether it is built.
        /// </summary>
        [NonSerialized] public bool IsAvailable;
        [NonSerialized] public Containers.Models.Cell Cell;
        [NonSerialized] public bool IsBuilded;
    }
}
