/*
 * Shows the damage and durability rows of a weapon item in a set of child EffectInfoView objects.
 * Awake gathers the views, including inactive ones, and must run before Show or DisableAllEffects.
 * CollectData chooses rows by weapon kind, taking values from the weapon model when the item is in
 * hand and from item data otherwise. Show hands the rows to the views in order and hides the views
 * left over.
 */
using System.Collections.Generic;
using System.Linq;
using InteractableDescription.Views.Helpers;
using Survival.Scales.DataBase;
using Survival.Scales.Interfaces;
using Survival.Weapon.Models;
using Things.Models;
using UI;
using UnityEngine;
using Zenject;

namespace Survival.Scales.UI.InCraft
{
    public class EffectsInCraftView : MonoBehaviour
    {
        [Inject] protected EffectsData _effectsData;
        [Inject] protected WeaponModels _weaponsData;
        [Inject] private Items _itemsData;
        [Inject] protected ICharacteristicManager _characteristic;
        
        private List<EffectInfoView> _effects;

        private void Awake()
        {
            _effects = GetComponentsInChildren<EffectInfoView>(true).ToList();
        }

        public void DisableAllEffects()
        {
            foreach (var effect in _effects)
            {
                effect.gameObject.SetActive(false);
            }
        }
          
        public void Set(string itemUid)
        {
            var data = CollectData(itemUid);
            Show(data);
        }

        protected List<WindowView> CollectData(string itemUid)
        {
            // A null uid gives no rows, and Show then hides every view.
            if (itemUid == null)
                return new List<WindowView>();

            var isInHand = _weaponsData.IsInHand(itemUid);
            var weapon = _weaponsData.GetWeapon(itemUid);

            var typeList = new List<WindowView>();

            // An item with no weapon model is shown with the fist's values.
            if (weapon.IsEqual(WeaponModel.None))
                weapon = _weaponsData.Fist;

            if (weapon.IsGun())
            {
                // Guns list damage before durability, while axes list durability first. This order
                // is the display order.
                typeList.Add( isInHand ? new WindowView(Const.Const.DAMAGE, weapon.Damage, false) : GetDamage(itemUid));
                typeList.Add(isInHand ? new WindowView(Const.Const.DURABILITY, weapon.Durability, true) : GetDurability(itemUid));
            }
            else if (weapon.IsAx())
            {
                typeList.Add(isInHand ? new WindowView(Const.Const.DURABILITY, weapon.Durability, true) : GetDurability(itemUid));
                typeList.Add(isInHand ? new WindowView(Const.Const.DAMAGE, weapon.Damage, false) : GetDamage(itemUid));
            }
            else if (weapon.IsMelee())
            {
                typeList.Add(isInHand ? new WindowView(Const.Const.DAMAGE, weapon.Damage, false) : GetDamage(itemUid));

                // The fist's durability always comes from its model and is flagged false, even
                // when it is in hand.
                if(weapon.WeaponId == Const.Const.FIST)
                {
                    typeList.Add(new WindowView(Const.Const.DURABILITY, weapon.Durability, false));
                }
                else
                {
                    typeList.Add(isInHand ? new WindowView(Const.Const.DURABILITY, weapon.Durability, true) : GetDurability(itemUid));
                }
            }
            else if (weapon.IsThrowable())
            {
                typeList.Add(isInHand ? new WindowView(Const.Const.DAMAGE, weapon.Damage, false) : GetDamage(itemUid));

                // Throwables get a durability row only when their model durability is at least 1.
                if (weapon.Durability >= 1)
                {
                    typeList.Add(isInHand ? new WindowView(Const.Const.DURABILITY, weapon.Durability, true) : GetDurability(itemUid));
                }
            }

            return typeList;
        }

        private WindowView GetDurability(string itemUid)
        {
            var item = _itemsData.Get(itemUid);
            // Out of hand, durability is the item's stored Percent rather than the model's value.
            return new WindowView(Const.Const.DURABILITY, item.Percent, false);
        }

        private WindowView GetDamage(string itemUid)
        {
            var weapon = _weaponsData.GetWeapon(itemUid);
            if (weapon.IsEqual(WeaponModel.None))
                weapon = _weaponsData.Fist;
            var dps = GetDPS(weapon);
            return new WindowView(Const.Const.DAMAGE, dps, false);
        }

        /// <summary>
        /// Swords and axes scale damage by a deterioration factor built from the weapon's next
        /// durability. All other tool types keep a factor of 1. The result is rounded down: a
        /// factor of 0.5 and damage 15 give 7.
        /// </summary>
        private int GetDPS(WeaponModel weapon)
        {
            var factor = 1f;
            if (weapon.ToolType == ToolType.Sword)
            {
                factor = _itemsData.GetDeterioration(120, 30, weapon.GetNextFinalDurability());    
            }
            else if (weapon.ToolType == ToolType.Axe)
            {
                factor = _itemsData.GetDeterioration(61, 30, weapon.GetNextFinalDurability());
            }

            return (int) Mathf.Floor(factor * weapon.Damage);
        }

        protected void Show(List<WindowView> data)
        {
            if (data.Count == 0)
            {
                DisableAllEffects();
                return;
            }

            // Works on a copy so that removing views as they are used leaves _effects whole.
            var effectInfoViews = _effects.ToList();

            foreach (var effectInfo in data)
            {
                var view = effectInfoViews.FirstOrDefault();

                // Once every view is used, the remaining rows are skipped and not shown.
                if (view == null)
                    continue;

                view.gameObject.SetActive(true);
                view.Set(effectInfo);

                effectInfoViews.Remove(view);
            }

            foreach (var view in effectInfoViews)
            {
                view.gameObject.SetActive(false);
            }
        }
    }
}
