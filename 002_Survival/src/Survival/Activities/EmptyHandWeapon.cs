using Containers.Models;
using Survival.Interfaces;
using Things.Enums;
using Things.Models;
using UnityEngine;

namespace Survival.Activities {
    /// <summary>
    /// Activity used when the hand holds no item.
    /// </summary>
    public class EmptyHandWeapon : Weapon, IActivityIfEmpty {
        private readonly Items _items;

        public override ThingUse Type => ThingUse.EmptyHandWeapon;

        /// <summary>
        /// A punch: the hand's weapon model gives its damage, and the arms show the empty-hand attack.
        /// </summary>
        public override void Act(Cell cell = null) {
            if (_isUse || !GetWeapon(Hand))
                return;

            _armsDrawer.ShowEmptyHandAttack();
            DoActual(null);
        }

        public const string Hand = "Hand";

        /// <summary>
        /// No empty-hand attack is running.
        /// </summary>
        public bool IsEmpty() => !_isUse;

        protected virtual void Hit(Item item) {
        }
    }
}
