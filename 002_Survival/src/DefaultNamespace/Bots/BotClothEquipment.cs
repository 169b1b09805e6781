/*
 * Sets a bot's visible outfit from a list of cloth ids. Equip rescans the bot's hierarchy for
 * cloth markers and body parts. It then merges the ids into the worn set, keeping one id per cloth
 * type, and fills any uncovered type with a fixed default id. Finally, for each worn id it hides
 * the body parts that cloth covers and activates the matching child under each marker of its type.
 * All id lookups go through the injected ClothData, and the worn set persists between calls, so
 * each Equip replaces only the types it names.
 */
using System.Collections.Generic;
using System.Linq;
using Survival.Player3d;
using Things.Enums;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.Bots {
    public class BotClothEquipment : MonoBehaviour {
        [Inject]
        private ClothData _clothData;
        /// <summary>
        /// Worn cloth ids, at most one per cloth type once Put has run; null until the first Equip
        /// with a non-empty list.
        /// </summary>
        private List<string> _currentCloth;
        private List<ClothMarker> _clothGameobjects;
        private List<BodyParts> _bodyParts;
        private List<Cloth> _defaultSet;

        /// <summary>
        /// The order matters: CollectCloth creates _currentCloth before Put uses it, and markers
        /// and body parts must be gathered before SetCloth walks them. A null or empty list returns
        /// at once and leaves the bot unchanged.
        /// </summary>
        public void Equip(List<string> items) {
            if (items == null || items.Count == 0) return;
            CollectCloth();
            CollectBodyParts();
            items.ForEach(Put);
            SetDefaultIfEmpty();
            SetCloth();
        }

        /// <summary>
        /// Example: if the set holds "3_3" and item is another Clothes id, "3_3" is removed before
        /// item is added. Putting an id that is already worn removes it and adds it back, so no
        /// duplicates appear.
        /// </summary>
        private void Put(string item) {
            var t = _clothData[item].Type;
            _currentCloth.RemoveAll(x => _clothData[x].Type == t);
            _currentCloth.Add(item);
        }

        /// <summary>
        /// Hides every collected BodyParts whose Type is listed; nothing here turns a part back on.
        /// </summary>
        private void DisableBodyParts(TypeBodyParts[] parts) {
            foreach (var bodyPart in _bodyParts
                .Where(bodyPart => parts.Contains(bodyPart.Type))) {
                bodyPart.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Checks every marker entry of every ClothMarker, so a cloth type with several markers is
        /// applied at each of them.
        /// </summary>
        private void EnableNeededCloth(ThingClass type, string uid) {
            foreach (var markerSet in _clothGameobjects) {
                foreach (var marker in markerSet.marker) {
                    if (marker.clothType != type) continue;
                    var needObj = GetObj(uid);
                    foreach (Transform ch in marker.root) {
                        // Shows only the child whose name matches the prefab's name, and hides
                        // every sibling; if no prefab is found, all children under the
                        // marker go dark.
                        ch.gameObject.SetActive(needObj != null && ch.gameObject.name == needObj.name);
                    }
                }
            }
        }

        private void InitCloth() {
            if (_currentCloth == null) _currentCloth = new List<string>();
            if (_clothGameobjects == null) _clothGameobjects = new List<ClothMarker>();
        }

        private void SetCloth() {
            foreach (var cloth in _currentCloth) {
                var clothType = _clothData[cloth].Type;
                var uid = _clothData[cloth].Uid;
                DisableBodyParts(_clothData[cloth].DisableBodyParts);
                EnableNeededCloth(clothType, uid);
            }
        }

        private void SetDefaultIfEmpty() {
            // Runs after Put, so a default is added only for a type that neither the earlier set
            // nor the new ids cover.
            if (IsEmptyByType(ThingClass.Body)) _currentCloth.Add("1_5");
            if (IsEmptyByType(ThingClass.Overall)) _currentCloth.Add("2_1");
            if (IsEmptyByType(ThingClass.Clothes)) _currentCloth.Add("3_3");
            if (IsEmptyByType(ThingClass.Shoes)) _currentCloth.Add("4_2");
            if (IsEmptyByType(ThingClass.Headress)) _currentCloth.Add("5_2");
            if (IsEmptyByType(ThingClass.Gloves)) _currentCloth.Add("6_1");
        }

        private bool IsEmptyByType(ThingClass type) {
            // True when no worn id has this cloth type.
            return !_currentCloth.Any(x => _clothData[x].Type == type);
        }

        /// <summary>
        /// Returns null when uid is not a key of ClothData.Data, which makes EnableNeededCloth hide
        /// every child of the marker.
        /// </summary>
        private GameObject GetObj(string uid) {
            if (_clothData.Data.TryGetValue(uid, out var data)) {
                return data.Prefab;
            }

            return null;
        }

        private void CollectCloth() {
            if (_defaultSet == null) {
                _defaultSet = new List<Cloth>();
                var items = new List<string>() {"1_5", "2_1", "3_3", "4_2", "5_2", "6_1"};
                foreach (var item in items) {
                    _defaultSet.Add(_clothData[item]);
                }
            }

            InitCloth();
            // Rebuilt on every call, so markers added to or removed from the bot since the last
            // Equip are picked up.
            _clothGameobjects = GetClothMarkerFromNames();
        }

        private List<ClothMarker> GetClothMarkerFromNames() {
            var result = new List<ClothMarker>();
            Transform root = transform;
            // Passing true also finds markers on inactive objects, which matters because clothing
            // that is not worn is switched off.
            var markers = root.GetComponentsInChildren<ClothMarker>(true);
            foreach (var marker in markers) result.Add(marker);
            return result;
        }

        private void CollectBodyParts() {
            _bodyParts = GetBodyPartsFromNames();
        }

        private List<BodyParts> GetBodyPartsFromNames() {
            var result = new List<BodyParts>();
            var root = transform;
            var roots = root.GetComponentsInChildren<BodyParts>(true);
            foreach (var item in roots) result.Add(item);
            return result;
        }

        private Transform GetRoot(string root) {
            return transform.Find(root);
        }

        /// <summary>
        /// Returns the live list rather than a copy, so callers see later Equip changes.
        /// </summary>
        public List<string> GetCurrentCloth() => _currentCloth;
    }
}
