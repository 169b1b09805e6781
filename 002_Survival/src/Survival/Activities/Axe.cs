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
    /// Weapon subtype for axe swings at enemies and buildings.
    /// </summary>
    public class Axe : Weapon
    {
        private readonly NewBuildProxyHelper _building;

        private readonly Items _itemsDB;

        private readonly AddItemGroup _addItem;

        private int _timerId;

        /// <summary>
        /// The building hit last and the hits it took.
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

        /// <summary>
        /// A swing at an enemy hurts it; one at a building the player built takes its health, and
        /// the hit that wrecks it gives the building back as its item.
        /// </summary>
        protected override void Hit(Item item)
        {
            base.Hit(item);
            if (_target != null && !IsWeapon())
                DestroyBuildings();
        }

        private void DestroyBuildings()
        {
            var building = GetParentObject(_target.transform);
            if (building == null)
                return;

            var id = building.gameObject.GetInstanceID();
            if (!_building.IsCanDestroy(id))
                return;

            _buildUid = _building.Get(id).Value.Uid;
            _hitCount++;
            if (_building.Hit(id) != BuildingHitResult.Destroy)
                return;

            DropCount(_buildUid);
            _hitCount = 0;
        }

        private void DropCount(string uid)
        {
            var item = _itemsDB.Get(uid);
            if (item != null)
                _addItem.Dispatch(item);
        }

        /// <summary>
        /// The building the hit part belongs to: itself or the first of its parents the build knows;
        /// none when it is no building.
        /// </summary>
        private Transform GetParentObject(Transform child)
        {
            for (var part = child; part != null; part = part.parent)
                if (_building.Get(part.gameObject.GetInstanceID()) != null)
                    return part;
            return null;
        }

        /// <summary>
        /// The swing met an enemy.
        /// </summary>
        private bool IsWeapon()
        {
            return _target.GetComponent<Survival.Ai.Enemy.Interfaces.IEnemyManager>() != null;
        }

        private void OnDefence(bool attacked)
        {
            _defence = attacked;
        }
    }
}
