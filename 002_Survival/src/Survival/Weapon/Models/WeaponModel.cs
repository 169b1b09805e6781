/*
 * Holds a weapon's stats and derives its effective damage from base values scaled by a rarity
 * coefficient. Clone copies the serialized stats into a new instance. MinDamage and MaxDamage
 * return scaled values on read but store raw values on write, so the value read back generally
 * differs from the value written. Type and ToolType together classify the weapon as gun, axe,
 * melee or throwable.
 */
using System;
using UnityEngine;

namespace Survival.Weapon.Models
{
    [Serializable]
    public class WeaponModel
    {
        public enum EType
        {
            Melee,
            LongRange
        }


        public string   Uid;
        public string   Icon;
        public EType    Type;
        public float    Range;
        public int      Rare;
        public float    Durability;
        [SerializeField] private float _minDamage;
        [SerializeField] private float _maxDamage;
        public float    TimeForAttack;

        public WeaponModel Clone()
        {
            var model       = new WeaponModel();
            model.Uid       = this.Uid;
            model.Icon      = this.Icon;
            model.Type      = this.Type;
            model.Range     = this.Range;
            model.Rare      = this.Rare;
            model.Durability= this.Durability;
            model._minDamage = this._minDamage;
            model._maxDamage = this._maxDamage;
            model.TimeForAttack = this.TimeForAttack;
            model.ToolType = this.ToolType;
            
            return model;
        }

        public float MinDamage
        {
            get
            {
                var cof = GetWeaponCoef();
                return _minDamage * cof;
            }
            set => _minDamage = value;
        }

        public float MaxDamage
        {
            get
            {
                var cof = GetWeaponCoef();
                return _maxDamage * cof;
            }
            set => _maxDamage = value;
        }

        /// <summary>
        /// Melee weapons at rarity 1 or below get 1.0. Any weapon above rarity 1 gets Pow(Rare-1,
        /// 1.5) * GetCoefForMeleeOrRange(), which is the same value for both types. A long-range
        /// weapon at rarity 1 gets 1.2. For Rare = 3, the result is 2^1.5 ≈ 2.83 times 1.53, which
        /// is about 4.34.
        /// </summary>
        private float GetWeaponCoef()
        {
            if (Type == EType.Melee)
            {
                return Rare > 1 ? Mathf.Pow((Rare - 1), 1.5f) * GetCoefForMeleeOrRange() : 1.0f;
            }

            if (Rare > 1)
                return Mathf.Pow((Rare - 1), 1.5f) * GetCoefForMeleeOrRange();
            
            // Rare is 1 here, so this branch always returns 1.2.
            if (Type == EType.LongRange && Rare == 1)
                return 1.0f + (Rare / 5.0f);
                    
            return 1.0f;
        }

        /// <summary>
        /// Splits the sum of the rarity term and the constant 3 into six steps and takes Rare-1 of
        /// them. For Rare = 3, (1.6 + 3) / 6 * 2 ≈ 1.53.
        /// </summary>
        private float GetCoefForMeleeOrRange()
        {
            var weaponCoef = GetCoefForAllWeapon();
            var maxStep = GetCoefMaxMelee();
            var allStep = maxStep + weaponCoef;
            var stepForRare = allStep / 6;
            return stepForRare * (Rare - 1);
        }

        private float GetCoefForAllWeapon()
        {
            return 1.0f + (Rare / 5.0f);
        }

        private float GetCoefMaxMelee()
        {
            var result = (6.0f / 2.0f) ;
            return result;
        }

        public ToolType ToolType;

        /// <summary>
        /// The model of no weapon, given for a uid that has none.
        /// </summary>
        public static readonly WeaponModel None = new WeaponModel();

        /// <summary>
        /// An alias of Uid.
        /// </summary>
        public string WeaponId => Uid;

        /// <summary>
        /// The damage a hit shows: the top of the weapon's bounds, as its cell shows it.
        /// </summary>
        public float Damage => MaxDamage;

        /// <summary>
        /// Equality is by Uid only, so two models with different stats but the same Uid count as
        /// equal.
        /// </summary>
        public bool IsEqual(WeaponModel other) => other != null && Uid == other.Uid;

        /// <summary>
        /// Throwables are long-range but excluded, so a gun is long-range and not throwable.
        /// </summary>
        public bool IsGun() => Type == EType.LongRange && ToolType != ToolType.Throwable;

        public bool IsAx() => ToolType == ToolType.Axe;

        public bool IsMelee() => Type == EType.Melee;

        public bool IsThrowable() => ToolType == ToolType.Throwable;

        /// <summary>
        /// The durability the weapon's damage wears from.
        /// </summary>
        public float GetNextFinalDurability() => Durability;

        /// <summary>
        /// The weapon slot the weapon is equipped in.
        /// </summary>
        public int Slot;
    }
}
