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
        /// Does nothing, so an empty-hand action has no effect.
        /// </summary>
        public override void Act(Cell cell = null) {
        }

        protected virtual void Hit(Item item) {
        }
    }
}
