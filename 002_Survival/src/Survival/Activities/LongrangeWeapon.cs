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
    /// <summary>
    /// Base for ranged weapons such as the bow and pistol.
    /// </summary>
    public class LongrangeWeapon : Weapon {
        private readonly LongrangeHit _longrangeHit;
        private readonly PlayerBackpacksManager _playerBackpacksManager;
        protected IShooter _shooter;

        public override ThingUse Type => ThingUse.LongrangeWeapon;

        protected override void Hit(Item item) {
        }

        private void ShootEnemy() {
        }

        protected void GetShooter() {
        }

        private void OnHit(GameObject hitObject, GameObject ammo) {
        }

        /// <summary>
        /// Ammo is taken from the inventory when a cell there holds this exact uid; otherwise the
        /// backpack manager supplies the container, which may be null.
        /// </summary>
        protected StackContainer GetContainer() {
            var items = _invContainer.FindCell(ContainerTypes.Items, _item.Uid);
            // FindCell can return a cell whose content differs, so the uid is checked again.
            if (items != null && items.Content.Uid == _item.Uid)
            {
                return _invContainer;
            }
            return _playerBackpacksManager.GetContainerWithType(_item.Uid);
        }
    }
}
