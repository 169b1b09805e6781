/*
 * Lets the player open a UI station in reach. Check asks the caster for a UIStationComponent
 * within the configured distance and layers. It keeps the hit only if the Stations data finds its
 * Station value, and it caches the result for IsUse. Act passes the cached station to the
 * open-station call. Disable clears the target and the flag. Act relies on the latest Check, so
 * Check has to run first.
 */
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
    /// Activity for UI stations: Check finds a known station in reach, Act opens it.
    /// </summary>
    public class Station : IActivityNonThing, IActivity
    {
        private UIStationComponent _current;

        private readonly Station.Settings _settings;

        private readonly Caster _caster;

        private readonly OpenStation _open;

        private readonly Stations _stations;

        private bool _isCheck;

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
        /// True while a station the stations data knows stands within reach in front of the player.
        /// </summary>
        public bool Check()
        {
            _current = _caster.Cast<UIStationComponent>(_settings.Distance, _settings.RayCastLayer);
            // A station component in reach whose Station the data cannot find counts as no hit.
            // Check then returns false and Act opens nothing.
            if (_current != null && _stations.Find(_current.Station) == null)
                _current = null;

            _isCheck = _current != null;
            return _isCheck;
        }

        public void Act([Optional] Cell cell)
        {
            // Only the target from the last Check is opened; after a failed Check or Disable
            // nothing happens.
            if (_current != null)
                _open.Invoke(_current.Station);
        }

        public bool IsUse()
        {
            return _isCheck;
        }

        public void Disable()
        {
            // Resetting both keeps IsUse false until Check finds a known station again.
            _current = null;
            _isCheck = false;
        }

        public void Step()
        {
        }

        public bool IsMyTool(Item item)
        {
            return false;
        }

        /// <summary>
        /// Unity serializes these fields, so the reach and the layer mask come from configuration.
        /// </summary>
        [Serializable]
        public class Settings
        {
            public float Distance;

            public LayerMask RayCastLayer;
        }
    }
}
