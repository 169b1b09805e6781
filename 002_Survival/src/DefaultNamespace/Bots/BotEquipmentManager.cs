/*
 * A plain facade that finds a bot's cloth and weapon components anywhere under its GameObject and
 * forwards equip and query calls to them. Weapons always go to the right hand.
 */
using System.Collections.Generic;
using Things.Models;
using UnityEngine;

namespace DefaultNamespace.Bots {
    public class BotEquipmentManager {
        private readonly Items _items;
        private Dictionary<int, BotClothEquipment> _botsCloth;
        private Dictionary<int, BotWeaponEquipment> _botsWeapon;

        public void Equip(GameObject bot, List<string> clothSet, string weapon) {
            var botCloth = bot.GetComponentInChildren<BotClothEquipment>();
            EquipCloth(botCloth, clothSet);
            var botWeapon = bot.GetComponentInChildren<BotWeaponEquipment>();
            var item = _items.GetByUid(weapon);
            // The Animator is fetched only for two-handed items, but EquipWeapon does not use its
            // animator argument.
            EquipWeapon(botWeapon, weapon, item.IsTwoHand ? botCloth.GetComponent<Animator>() : null);
        }

        private void EquipCloth(BotClothEquipment botCloth, List<string> clothSet) {
            botCloth.Equip(clothSet);
        }

        private void EquipWeapon(BotWeaponEquipment botWeapon, string weapon, Animator animator) {
            botWeapon.EquipRightHand(weapon);
        }

        /// <summary>
        /// Returns the same list object the bot's BotClothEquipment holds, or null if that bot was
        /// never equipped with items.
        /// </summary>
        public List<string> GetMyCloth(GameObject bot) {
            var botCloth = bot.GetComponentInChildren<BotClothEquipment>();
            return botCloth.GetCurrentCloth();
        }
    }
}
