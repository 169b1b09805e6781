/*
 * A plain class rather than a Unity component, advanced through the IStepable interface's Step. It
 * keeps the last RaycastHit, a layer mask and a resource marker as state between steps, and offers
 * public queries on the hit point, the marker and a ThingUse.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Spreadsheets.Stepables;
using Survival.Islands.ResOnIsland;
using UnityEngine;

namespace Survival.Activities
{
    public class HelperRaycastForPickRes : IStepable
    {
        bool _isCheck;
        ResComponentMarker _res;
        RaycastHit _hit;
        List<string> _things;
        int _pause;
        LayerMask _layerMask;
        bool _isPlayerOnIsland;
        /// <summary>
        /// Anyone can read this, but only code inside this class can set it.
        /// </summary>
        public bool IsPaused { get; private set; }

        public bool IsRayCast() { return default(bool); }

        public ResComponentMarker GetResComponent() { return default(ResComponentMarker); }

        public ResComponentMarker GetResComponentWithRayCast() { return default(ResComponentMarker); }

        public Vector3 GetHitPoint() { return default(Vector3); }

        public bool IsItemContains(Things.Enums.ThingUse use) { return default(bool); }
        
        void RayCast() {}

        public void Step() {}
    }
}
