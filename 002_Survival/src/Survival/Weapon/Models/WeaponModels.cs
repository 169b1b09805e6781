using System.Collections.Generic;
using System.Linq;
using Survival.Models;
using UnityEngine;
using UnityEngine.Serialization;

namespace Survival.Weapon.Models
{
    [CreateAssetMenu(menuName = "Survival/Weapon/Models", fileName = "Weapon Models", order = 0)]
    public class WeaponModels : DownloadableScriptableObject
    {
        /// <summary>
        /// Keeps data serialized under the old field name when loading.
        /// </summary>
        [FormerlySerializedAs("weaponModels")] 
        [SerializeField] private List<WeaponModel> _weapons;

        /// <summary>
        /// Uses ordinal comparison and returns null when no weapon has this uid.
        /// </summary>
        public WeaponModel Get(string uid)
        {
            return _weapons.FirstOrDefault(w => string.Equals(w.Uid, uid));
        }

        /// <summary>
        /// Clears the base state first, then the weapon list.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            _weapons.Clear();
        }

        /// <summary>
        /// The uids of the weapons the player holds now (the one last used).
        /// </summary>
        [System.NonSerialized] public List<string> WeaponsInHand = new List<string>();

        public bool IsInHand(string uid) => WeaponsInHand.Contains(uid);

        public WeaponModel GetWeapon(string uid) => Get(uid) ?? WeaponModel.None;

        public WeaponModel Fist => GetWeapon(Const.Const.FIST);

        /// <summary>
        /// The game's weapon models, for the cells that hold weapons.
        /// </summary>
        public static WeaponModels Instance { get; private set; }

        private void OnEnable() => Instance = this;
    }
}
