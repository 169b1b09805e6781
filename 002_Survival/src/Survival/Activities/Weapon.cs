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

        /// <summary>
        /// Swings the weapon of the cell: its model gives range, damage and attack time, and the hit
        /// lands when the arms' swing ends (at once when no tool is drawn).
        /// </summary>
        public virtual void Act(Cell cell = null) {
            var item = cell?.Thing;
            if (_isUse || item == null || !GetWeapon(item.Uid.Value))
                return;

            UseItem(cell);
            DoActual(item);
        }

        /// <summary>
        /// A melee hit; long-range weapons shoot instead.
        /// </summary>
        protected virtual void Hit(Item item) {
            HitEnemy();
        }

        /// <summary>
        /// Deals the weapon's damage to the enemy in front, or plays the miss.
        /// </summary>
        protected void HitEnemy() {
            CheckEnemyHit();
            if (_target == null || !_damageManager.DoDamage(_target, GetDamage())) {
                PlayMiss();
                CheckEnvironmentMobileHit();
                return;
            }

            PlayAttack();
        }

        private void CheckEnvironmentMobileHit() {
        }

        /// <summary>
        /// A random damage between the weapon's bounds, doubled for a head shot.
        /// </summary>
        protected float GetDamage() {
            var damage = Random.Range(_damageMin, _damageMax);
            return _isHeadShot ? damage * 2f : damage;
        }

        protected void UseItem(Cell cell) {
            _currentCell = cell;
            _useItem = cell?.Thing?.Uid.Value;
            _weaponsDB.WeaponsInHand.Clear();
            if (_useItem != null) _weaponsDB.WeaponsInHand.Add(_useItem);
        }

        private void EndAttack(int id) {
            if (id == _id)
                _isUse = false;
        }

        /// <summary>
        /// Takes range, damage and attack time from the weapon's model; false when the uid has none.
        /// </summary>
        protected bool GetWeapon(string uid) {
            var model = _weaponsDB.Get(uid);
            if (model == null)
                return false;

            _weaponType = model.Type;
            _range = model.Range;
            _damageMin = model.MinDamage;
            _damageMax = model.MaxDamage;
            _timeForAttack = model.TimeForAttack;
            return true;
        }

        /// <summary>
        /// Starts the swing; a weapon disabled before its swing ends doesn't hit.
        /// </summary>
        protected void DoActual(Item item) {
            _isUse = true;
            _isDisable = false;
            var id = ++_id;
            UpdateAudioData(item?.Uid.Value ?? "Hand");
            PlayRandomActionAudio();

            void Land() {
                if (id != _id || _isDisable)
                    return;
                Hit(item);
                EndAttack(id);
            }

            if (!_armsDrawer.Use(Land, null, _timeForAttack))
                Land();
        }

        /// <summary>
        /// The enemy the camera looks at within the weapon's range, or null.
        /// </summary>
        protected void CheckEnemyHit() {
            _camera = _camera != null ? _camera : Camera.main;
            _ray = new Ray(_camera.transform.position, _camera.transform.forward);
            _layerMask = _layerMask == 0 ? Physics.DefaultRaycastLayers : _layerMask;
            _target = Physics.Raycast(_ray, out var hit, _range, _layerMask)
                ? FindInParentMain(hit.collider.transform).gameObject
                : null;
            CheckHeadShot();
        }

        /// <summary>
        /// The object that holds the enemy's manager: the hit part itself or one of its parents
        /// (the hit part when none does).
        /// </summary>
        protected Transform FindInParentMain(Transform transform) {
            var main = transform;
            while (main.GetComponent<Survival.Ai.Enemy.Interfaces.IEnemyManager>() == null && main.parent != null)
                main = main.parent;
            return main.GetComponent<Survival.Ai.Enemy.Interfaces.IEnemyManager>() != null ? main : transform;
        }

        private void CheckHeadShot() {
            _isHeadShot = _target != null && Physics.Raycast(_ray, out var hit, _range, _layerMask) && hit.collider.name.Contains("Head");
        }

        public virtual bool IsUse() {
            return _isUse;
        }

        public virtual void Disable() {
            _isDisable = true;
            _isUse = false;
        }
    }
}
