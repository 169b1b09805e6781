using System;
using System.Runtime.InteropServices;
using Containers.Models;
using Survival.Components;
using Survival.Helpers;
using Survival.Interfaces;
using Survival.Models;
using Survival.Signals;
using Things.Enums;
using Things.Models;
using UnityEngine;

namespace Survival.Activities
{
    /// <summary>
    /// Activity for UI stations; Check, IsUse and IsMyTool always return false, and Act, Step and
    /// Disable are empty.
    /// </summary>
    public class Station : IActivityNonThing, IActivity
    {
        private UIStationComponent _current;

        private readonly Station.Settings _settings;

        private readonly Caster _caster;

        private readonly OpenStation _open;

        private readonly Stations _stations;

        private bool _isCheck;

        /// <summary>
        /// Counter paired with _previousActual, as in Pickup; neither is touched here.
        /// </summary>
        private int _pauseForActual;

        private bool _previousActual;

        public ThingUse Type
        {
            get
            {
                return default(ThingUse);
            }
        }

        public string Icon
        {
            get
            {
                return null;
            }
        }

        public int Priority
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Always false, so no station is ever reported as usable.
        /// </summary>
        public bool Check()
        {
            return false;
        }

        public void Act([Optional] Cell cell)
        {
        }

        public bool IsUse()
        {
            return false;
        }

        public void Disable()
        {
        }

        public void Step()
        {
        }

        public bool IsMyTool(Item item)
        {
            return false;
        }

        /// <summary>
        /// Serializable settings: reach distance plus the layers the ray may hit.
        /// </summary>
        [Serializable]
        public class Settings
        {
            public float Distance;

            public LayerMask RayCastLayer;
        }
    }
}
