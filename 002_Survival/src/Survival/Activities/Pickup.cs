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
    /// Pickup activity for pickable components: Check finds one in reach, Act takes its items.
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

        /// <summary>
        /// Picks up what the auto-move walked to.
        /// </summary>
        private void AutoPickup()
        {
            if (_autoPickup == null)
                return;

            ActPickup(_autoPickup);
            _autoPickup = null;
        }

        /// <summary>
        /// The pickable's items go to the inventory, then it leaves the scene; it stays when they don't all fit.
        /// </summary>
        private void ActPickup(PickableComponent component)
        {
            if (_pickables.TakeWithAnalytics(component.ResourceLink, true, OnEnoughSpace))
                Act(component);
        }

        private void Act(PickableComponent component)
        {
            _getPickable.Invoke();
            UnityEngine.Object.Destroy(component.gameObject);
            if (_current == component)
                _current = null;
        }

        /// <summary>
        /// True while a pickable lies within reach in front of the player.
        /// </summary>
        public bool Check()
        {
            _current = _caster.Cast<PickableComponent>(_settings.Distance, _settings.RayCastLayer);
            _isCheck = _current != null;
            return _isCheck;
        }

        public void Step()
        {
            AutoPickup();
        }

        /// <summary>
        /// Cell is optional, so callers may invoke this without a target cell.
        /// </summary>
        public void Act([Optional] Cell cell)
        {
            if (_current != null)
                ActPickup(_current);
        }

        /// <summary>
        /// The "can't pick up" message was closed; the pickable stays where it is.
        /// </summary>
        private void OnEnoughSpace()
        {
        }

        public bool IsUse()
        {
            return _isCheck;
        }

        public void Disable()
        {
            _current = null;
            _isCheck = false;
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
