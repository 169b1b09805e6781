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
    }
}
