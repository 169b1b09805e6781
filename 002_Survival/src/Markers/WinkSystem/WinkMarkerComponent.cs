using System;
using UnityEngine;

namespace Markers.WinkSystem
{
    /// <summary>
    /// Marks an object for highlights: they stand at its point, and a tap on them runs Click.
    /// </summary>
    public class WinkMarkerComponent : MonoBehaviour
    {
        public Action Click;

        public Vector3 Point => transform.position;

        public MarkerData Data = new MarkerData();

        /// <summary>
        /// What the marker shows: the kind of place on the map, where the pointer's hint stands,
        /// whether it marks a drop, and its point's index.
        /// </summary>
        [Serializable]
        public class MarkerData
        {
            public string MarkType;
            public Vector3 PionterHintPosition;
            public bool IsDropMarker;
            public int PontIndex;
        }
    }
}
