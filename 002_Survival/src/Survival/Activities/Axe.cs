using System.Runtime.InteropServices;
using Containers.Models;
using DefaultNamespace;
using Observer.Interfaces;
using Survival.GlobalMap.Data;
using Survival.Signals;
using Things.Enums;
using Things.Models;
using UnityEngine;

namespace Survival.Activities
{
    /// <summary>
    /// Weapon subtype for axe swings at buildings and objects; Act, DestroyBuildings, DropCount and
    /// OnDefence are empty here.
    /// </summary>
    public class Axe : Weapon
    {
        private readonly NewBuildProxyHelper _building;

        private readonly Items _itemsDB;

        private readonly AddItemGroup _addItem;

        private int _timerId;

        /// <summary>
        /// _buildUid and _hitCount are declared but not read or written in the members shown.
        /// </summary>
        private string _buildUid;

        private int _hitCount;

        private bool _defence;

        private LayerMask _axeLayer;

        private IObserverLite<PositionType> _playerPosition;

        public override ThingUse Type
        {
            get
            {
                return ThingUse.Axe;
            }
        }

        /// <summary>
        /// The axe swings like any weapon.
        /// </summary>
        public override void Act([Optional] Cell cell)
        {
            base.Act(cell);
        }

        private void DestroyBuildings()
        {
        }

        private void DropCount(string uid)
        {
        }

        /// <summary>
        /// Always returns null as shown, so callers get no parent transform.
        /// </summary>
        private Transform GetParentObject(Transform child)
        {
            return null;
        }

        /// <summary>
        /// Always false here.
        /// </summary>
        private bool IsWeapon()
        {
            return false;
        }

        private void OnDefence(bool attacked)
        {
        }
    }
}
