/*
 * Lets the player open a drop container in reach. Check asks the caster for a
 * DropContainerComponent within the configured distance on the configured layers, then stores it
 * as the current target and keeps a flag that IsUse reports. Act fires the pickup signal only when
 * Check left a target, and it keeps that target as the last one acted on. Disable clears the
 * target and the flag. Act reads only what the latest Check stored, so Check has to run before it.
 */
using System;
using System.Runtime.InteropServices;
using Containers.Models;
using DropContainers;
using Installers;
using Statistics.Signals;
using Survival.Helpers;
using Survival.Interfaces;
using Things.Enums;
using Things.Models;
using UnityEngine;

namespace Survival.Activities
{
    /// <summary>
    /// Activity for opening drop containers: Check finds one in reach, Act tells that it was picked up.
    /// </summary>
    public class PickupContainer : IActivityNonThing, IActivity
    {
        private DropContainerComponent _current;

        private DropContainerComponent _lastCurrent;

        private readonly PickupContainer.Settings _settings;

        private readonly Caster _caster;

        private readonly OnPickupDropContainer _onPickupDropContainer;

        private readonly StatisticsAdd _statisticsAdd;

        private bool _isCheck;

        private bool _isHideSend;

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
        /// True while a drop container stands within reach in front of the player.
        /// </summary>
        public bool Check()
        {
            _current = _caster.Cast<DropContainerComponent>(_settings.Distance, _settings.RayCastLayer);
            // The cached flag lets IsUse answer without casting again, and it holds until the next
            // Check or Disable.
            _isCheck = _current != null;
            return _isCheck;
        }

        public void Act([Optional] Cell cell)
        {
            // When Check found nothing, or Disable ran, Act does nothing, so the signal never
            // fires without a container.
            if (_current == null)
                return;
            // The last target stays set after Disable clears the current one.
            _lastCurrent = _current;
            _onPickupDropContainer.Fire();
        }

        public bool IsUse()
        {
            return _isCheck;
        }

        public void Disable()
        {
            // Clearing both makes IsUse false and Act a no-op until a later Check finds a
            // container.
            _current = null;
            _isCheck = false;
        }

        public void Step()
        {
        }

        private void CheckTutorial()
        {
        }

        public bool IsMyTool(Item item)
        {
            return false;
        }

        /// <summary>
        /// Unity serializes these values, so the reach and the layer mask come from configuration.
        /// </summary>
        [Serializable]
        public class Settings
        {
            public float Distance;

            public LayerMask RayCastLayer;
        }
    }
}
