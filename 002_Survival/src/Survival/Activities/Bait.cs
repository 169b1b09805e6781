/*
 * Places a bait taken from the belt. Act takes the belt's current item, uses it up through the
 * given cell or the belt, and asks EnemyTargetCreate to build an enemy target from it, then plays
 * the set-bait effect. A turret minion goes to a random point raised to a nav-mesh area's height,
 * and other baits go at the player's position. When a target activates, its game object's instance
 * id is published on the event bus.
 */
using Acme.Utils;
using Containers.Controllers;
using Containers.Models;
using DefaultNamespace;
using FX;
using Survival.Ai.Targets;
using Survival.Ai.Targets.TargetRealisations;
using Survival.Drawers;
using Survival.Interfaces;
using Survival.Views;
using Things.Enums;
using Things.Models;
using UnityEngine;
using Zenject;

namespace Survival.Activities {
    public class Bait : IActivity {
        private readonly StackContainer _belt;
        private readonly ArmsDrawer _arms;
        private readonly EnemyTargetCreate _enemyTargetCreate;
        private readonly ExtraSettings _extraSettings;
        private readonly Movement _movement;
        private readonly FxSpawner _fxSpawner;
        private readonly DiContainer _di;
        private bool _isUse;
        private Item _item;

        public ThingUse Type => ThingUse.Bait;

        public void Act(Cell cell = null) {
            // The out value of Get is ignored. A null item means there is nothing to place, so
            // nothing is used up and no effect plays.
            _item = _belt.Get(out _);

            if (_item == null) {
                return;
            }

            // The item is used up before its target is made, and stays in _item for UseItem to
            // read.
            UseItem(cell);
            CreateWorkItem(_item);
            _isUse = false;
            _fxSpawner.Spawn(FxUid.SET_BAIT, Vector3.zero, Quaternion.identity);
        }

        private void CreateWorkItem(Item item) {
            bool isClick = _extraSettings.Tutorials.IsClick;

            if (item.Uid == Uids.Poison && isClick) {
                isClick = false;
            }

            if (item.Uid == Uids.TurretMinion) {
                _enemyTargetCreate.Target(item.Uid, GetPlaceForBaits(), OnActivate, isClick);

                return;
            }

            // Every other bait is placed at the player's current position, always with the
            // tutorial click flag off.
            _enemyTargetCreate.Target(item.Uid, _movement.Position, OnActivate, false, -5f, OnDestroy);
        }

        private GameObject GetPlaceForBaits() {
            var useradius = 20f;
            // Picks a random local point in a 40 by 40 square under the player's parent. For
            // example, x = -7.3 and z = 12 give a local position of (-7.3, 1, 12).
            var pos       = new Vector3(Random.Range(-1 * useradius, useradius), 1, Random.Range(-1 * useradius, useradius));
            var loc       = GameObject.CreatePrimitive(PrimitiveType.Capsule);

            loc.transform.parent        = _movement.transform.parent;
            loc.transform.localPosition = pos;
            var areas = _extraSettings.TowerDefence.NavMeshAreas;

            // With int bounds, Random.Range excludes the upper bound, so the index stays inside
            // the array.
            var area = areas[Random.Range(0, areas.Length)];

            // Keeps drawing until it finds an area with a positive height.
            while (area.Height <= 0) {
                area = areas[Random.Range(0, areas.Length)];
            }

            var t = loc.transform.position;
            // Only the world height changes: x and z keep the random point's values, and y becomes
            // the chosen area's height.
            loc.transform.position = new Vector3(t.x, area.Height, t.z);

            return loc;
        }

        private void OnActivate(GameObject bait) {
            EventBus.Instance.Invoke(EventStream.TriggerBaitActivateEvent, bait.GetInstanceID());
        }

        private void OnDestroy(IEnemyTarget target) {
        }

        public bool IsUse() {
            return _isUse;
        }

        public void Disable() {
        }

        protected void UseItem(Cell cell) {
            if (cell == null) {
                // With no cell given, the belt updates the item's count and returns the cell model
                // it changed, which the click signal then carries.
                _belt.UpdateCount(_item, int.MinValue, out var cellM);
                new OnItemClickSignal.Item {
                    CellModel = cellM,
                    Count     = int.MinValue
                }.Execute();
            }
            else {
                cell.Model.Update(int.MinValue);
                new OnItemClickSignal.Item {
                    CellModel = cell.Model,
                    Count     = int.MinValue
                }.Execute();
            }
        }
    }
}
