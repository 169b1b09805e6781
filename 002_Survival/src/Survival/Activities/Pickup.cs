using System;
using System.Runtime.InteropServices;
using Containers.Models;
using Survival.Components;
using Survival.Controllers;
using Survival.Helpers;
using Survival.Interfaces;
using Survival.Signals;
using Survival.Views;
using Things.Enums;
using Things.Models;
using UnityEngine;

namespace Survival.Activities
{
    /// <summary>
    /// Pickup activity for pickable components; every member shown returns a default value or does
    /// nothing, so Check never reports it as available.
    /// </summary>
    public class Pickup : IActivityNonThing, IActivity
    {
        /// <summary>
        /// Constant one unit; Settings.Distance holds the configurable reach separately.
        /// </summary>
        private const float DISTANCE = 1f;

        private readonly Pickup.Settings _settings;

        private readonly Caster _caster;

        private readonly PickablesManager _pickables;

        private readonly AddSpecialItem _addSpecialItem;

        private readonly GetPickable _getPickable;

        private readonly AddItemGroup _addItemGroup;

        private readonly Movement _movement;

        private readonly AutoMove _autoMove;

        private PickableComponent _current;

        private PickableComponent _autoPickup;

        private bool _isCheck;

        /// <summary>
        /// Counter paired with _previousActual; as shown nothing reads or changes either field.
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

        private void AutoPickup()
        {
        }

        private void ActPickup(PickableComponent component)
        {
        }

        private void Act(PickableComponent component)
        {
        }

        /// <summary>
        /// Always false here, so callers never treat a pickable as in reach.
        /// </summary>
        public bool Check()
        {
            return false;
        }

        public void Step()
        {
        }

        /// <summary>
        /// Cell is optional, so callers may invoke this without a target cell.
        /// </summary>
        public void Act([Optional] Cell cell)
        {
        }

        private void OnEnoughSpace()
        {
        }

        public bool IsUse()
        {
            return false;
        }

        public void Disable()
        {
        }

        /// <summary>
        /// Always false: no item counts as this activity's tool.
        /// </summary>
        public bool IsMyTool(Item item)
        {
            return false;
        }

        /// <summary>
        /// Serializable so reach and raycast mask can be set in the inspector.
        /// </summary>
        [Serializable]
        public class Settings
        {
            public float Distance;

            /// <summary>
            /// A LayerMask is a bitmask; only colliders on included layers can be hit.
            /// </summary>
            public LayerMask RayCastLayer;
        }
    }
}
