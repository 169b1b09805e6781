using System;
using UnityEngine;


namespace DefaultNamespace.Data
{
    /// <summary>
    /// Pairs saved build data with its live scene object and construction type; Object is not
    /// meaningful after reload.
    /// </summary>
    [Serializable]
    public class NewBuildFullValue
    {
        public NewBuildValue Value;
        public GameObject Object;
        public global::NewBuild.GameDesignerData.NewConstructionTypes Type;

        /// <summary>
        /// Where the building is checked for the player standing on it, and the space kept clear around it.
        /// </summary>
        public Transform CheckTransform => Object.transform;

        public Transform CleanSpace => Object.transform;

        /// <summary>
        /// Health left (a wrecked construction keeps 1), the days it waits to be revived, and
        /// whether it may be destroyed (never, or not while it overhangs).
        /// </summary>
        public float Health;
        public int WaitRevive;
        public bool ForbiddenDestroy;
        public bool ForbiddenDestroyUntilOverhanging;

        /// <summary>
        /// The construction's point and box on the ground, read from and written to Value.
        /// </summary>
        public Footprint Position => new Footprint(Value);

        public class Footprint
        {
            private readonly NewBuildValue _value;

            public Footprint(NewBuildValue value)
            {
                _value = value;
            }

            public Vector3 Position => _value.Position;

            public float Width { get => _value.Scale.x; set => _value.Scale.x = value; }

            public float Height { get => _value.Scale.z; set => _value.Scale.z = value; }

            public float PositionWidth => _value.Position.x;

            public float PositionHeight => _value.Position.z;
        }
    }
}
