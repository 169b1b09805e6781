/*
 * Turns a weapon swing into a shot. Hit has the drawn tool's shooter fire over the weapon's range,
 * then raycasts for an enemy ahead and either plays the miss or deals damage. The attack sound
 * plays and LongrangeHit is raised only when DoDamage succeeds. GetContainer finds where the fired
 * item's stack is kept: the inventory if it holds that uid, otherwise a backpack.
 */
using Containers.Controllers;
using Containers.Models;
using Installers;
using Survival.Drag.PlayerBackpacks;
using Survival.Interfaces;
using Survival.Signals;
using Things.Enums;
using Things.Models;
using UnityEngine;
using static DefaultNamespace.Noise.NoiseHappened;

namespace Survival.Activities {
    public class LongrangeWeapon : Weapon {
        private readonly LongrangeHit _longrangeHit;
        private readonly PlayerBackpacksManager _playerBackpacksManager;
        protected IShooter _shooter;
        protected Item _item;

        public override ThingUse Type => ThingUse.LongrangeWeapon;

        /// <summary>
        /// The drawn tool's shooter fires, and the shot hits the enemy in range.
        /// </summary>
        protected override void Hit(Item item) {
            // _item must be set first, because GetContainer reads its uid.
            _item = item;
            GetShooter();
            _shooter?.Shoot(_range);
            ShootEnemy();
        }

        private void ShootEnemy() {
            CheckEnemyHit();
            if (_target == null) {
                PlayMiss();
                return;
            }

            OnHit(_target, null);
        }

        protected void GetShooter() {
            // When no tool is drawn there is no shooter, so Hit skips the firing but still checks
            // for a hit.
            _shooter = _armsDrawer.Current != null ? _armsDrawer.GetShooter() : null;
        }

        private void OnHit(GameObject hitObject, GameObject ammo) {
            // If DoDamage reports failure, no attack sound, miss sound or LongrangeHit follows.
            if (!_damageManager.DoDamage(hitObject, GetDamage()))
                return;

            PlayAttack();
            _longrangeHit.Invoke();
        }

        protected StackContainer GetContainer() {
            var items = _invContainer.FindCell(ContainerTypes.Items, _item.Uid);
            // The found cell's content must still match the uid, otherwise the backpacks are
            // searched.
            if (items != null && items.Content.Uid == _item.Uid)
            {
                return _invContainer;
            }
            return _playerBackpacksManager.GetContainerWithType(_item.Uid);
        }
    }
}
