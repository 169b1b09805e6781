/*
 * Keeps at most one spawned weapon per hand. Each equip destroys that hand's previous instance and
 * spawns the prefab that EquipWeaponPrefabs gives for the uid, parented to the hand transform. The
 * instance is then recorded so ShowCurrentWeapon can toggle its visibility.
 */
using UnityEngine;
using Zenject;

namespace DefaultNamespace.Bots {
    public class BotWeaponEquipment : MonoBehaviour {
        [SerializeField]
        private Transform _rightHand;
        [SerializeField]
        private Transform _leftHand;
        [Inject]
        private EquipWeaponPrefabs _weaponPrefabs;
        private GameObject _rightWeapon;
        private GameObject _leftWeapon;
        
        public void EquipRightHand(string weaponUid) {
            Equip(weaponUid);
        }

        public void EquipLeftHand(string weaponUid) {
            Equip(weaponUid, false);
        }

        private void Equip(string weaponUid, bool rightHand = true) {
            // The previous instance is removed before the new one is spawned, so repeated equips
            // never stack weapons in one hand.
            Destroy(rightHand ? _rightWeapon : _leftWeapon);
            var weaponObj = _weaponPrefabs.GetWeapon(weaponUid);
            var place = rightHand ? _rightHand : _leftHand;
            // After parenting, resetting local position, rotation and scale snaps the weapon onto
            // the hand socket, whatever values the prefab itself carries.
            var g = Instantiate(weaponObj, place);
            g.transform.localPosition = Vector3.zero;
            g.transform.localRotation = Quaternion.identity;
            g.transform.localScale = Vector3.one;
            if (rightHand) _rightWeapon = g;
            else _leftWeapon = g;
        }

        /// <summary>
        /// A hand that has never been equipped is skipped.
        /// </summary>
        public void ShowCurrentWeapon(bool showRight, bool showLeft) {
            if (_rightWeapon != null) _rightWeapon.SetActive(showRight);
            if (_leftWeapon != null) _leftWeapon.SetActive(showLeft);
        }
    }
}
