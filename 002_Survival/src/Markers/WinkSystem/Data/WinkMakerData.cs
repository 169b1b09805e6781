using UnityEngine;

namespace Markers.WinkSystem.Data
{
    /// <summary>
    /// Placement settings for one marker; the pivot can come from a raycast, a fixed point or a
    /// transform.
    /// </summary>
    public class WinkMakerData
    {
        public Transform Parent;

        public bool IsCastToGetPivot;

        /// <summary>
        /// Nullable, so null means no layer point was supplied, which is distinct from the origin.
        /// </summary>
        public Vector3? LayerPoint;

        public LayerMask Layer;

        public Vector3 Pivot;

        public Transform PivotTransform;

        public bool IsAnchorHeight;

        public float AnchorHeight;

        /// <summary>
        /// Vertical offset; it works alongside the anchor and minimum-height stick flags.
        /// </summary>
        public float Height; // 0x50

        public bool IsStickOn; // 0x54

        public bool OnMinHeightStick; // 0x55

        public bool IsNotAbowe; // 0x56

        public string Icon; // 0x58

        public Color IconColor; // 0x60

        public float DistanceDotIcon; // 0x70

        public float MaxDistance; // 0x74

        public float MinDistanceDotIcon; // 0x78

        public Transform Anchor; // 0x80

        /// <summary>
        /// The marked object (markers go under it) and its marker component.
        /// </summary>
        public Transform Root => Parent;
        public WinkMarkerComponent Component;
    }
}
