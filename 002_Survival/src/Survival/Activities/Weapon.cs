using Acme.Billing;
using Acme.Utils;
using Containers.Controllers;
using Containers.Models;
using DamageSystem;
using DefaultNamespace;
using DefaultNamespace.Noise;
using FX;
using Installers;
using Survival.Drawers;
using Survival.Interfaces;
using Survival.Weapon.Models;
using Things.Enums;
using Things.Models;
using UnityEngine;

namespace Survival.Activities {
    /// <summary>
    /// Shared state and hooks for all weapons; range, damage bounds and attack time are kept per
    /// weapon.
    /// </summary>
    public class Weapon : AudioActivity, IActivity {
        protected readonly WeaponModels _weaponsDB;
        protected readonly DamageManager _damageManager;
        protected readonly ArmsDrawer _armsDrawer;
        protected readonly GameTimer _gameTimer;
        protected readonly EndGameTimer _endGameTimer;
        protected readonly StackContainer _invContainer;
        private readonly EnvironmentMobileHitManager _environmentMobileHitManager;

        protected float _range;
        protected float _damageMin;
        protected float _damageMax;
        protected float _timeForAttack;

        protected WeaponModel.EType _weaponType;
        protected GameObject _target;
        /// <summary>
        /// Layer mask for the hit ray; only this class uses it.
        /// </summary>
        private int _layerMask;
        protected int _id;
        protected string _useItem;

        protected bool _isUse;
        /// <summary>
        /// Kept apart from _isUse so a disabled weapon can be told apart from one that is merely
        /// idle.
        /// </summary>
        protected bool _isDisable;

        private Camera _camera;
        private Ray _ray;

        private bool _isHeadShot;

        protected Cell _currentCell;

        public virtual ThingUse Type => ThingUse.EmptyHandWeapon;

        public virtual void Act(Cell cell = null) {
        }

        /// <summary>
        /// Overridden by subclasses; the base does nothing.
        /// </summary>
        protected virtual void Hit(Item item) {
        }

        protected void HitEnemy() {
        }

        private void CheckEnvironmentMobileHit() {
        }

        /// <summary>
        /// Always returns 0 for now, whatever the min and max damage are.
        /// </summary>
        protected float GetDamage() {
            return default;
        }

        protected void UseItem(Cell cell) {
        }

        private void EndAttack(int id) {
        }

        /// <summary>
        /// Always returns false, so callers see the weapon as not found.
        /// </summary>
        protected bool GetWeapon(string uid) {
            return default;
        }

        protected void DoActual(Item item) {
        }

        protected void CheckEnemyHit() {
        }

        /// <summary>
        /// Always returns null.
        /// </summary>
        protected Transform FindInParentMain(Transform transform) {
            return default;
        }

        private void CheckHeadShot() {
        }

        public virtual bool IsUse() {
            // Always reports the weapon as not in use.
            return default;
        }

        public virtual void Disable() {
        }
    }
}
