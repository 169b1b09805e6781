/*
 * Finds items whose effects move a given characteristic toward the current need, where the need
 * per characteristic comes from the characteristic manager's ChangeCharacteristics dictionary.
 * Item ids are gathered from the backpack cells and, for refills, from the consumator's
 * ForEatCells, and each id is resolved through the item database. SuitableItems calls Init first,
 * which rebuilds _effectItems from EffectsData for every work characteristic, and then filters
 * those entries against the need. The public methods pick the highest-effect match, a cell holding
 * it, or a random match for buyers.
 */
using System;
using Containers.Models;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;
using Survival.Scales.DataBase;
using Survival.Scales.Interfaces;
using Survival.Windows;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Things.Models;
using UnityEngine;
using Zenject;

namespace Survival.Scales.Helpers
{
    public class ItemsForConsume
    {
        private readonly List<string> _workCharacteristics;
        private readonly EffectsData _effectsData;
        private readonly PlayerBackpacksManager _playerBackpacksManager;
        private readonly Consumator _consumator;
        private readonly ICharacteristicManager _characteristicsManager;
        private readonly Items _itemsDb;

        private Dictionary<string, List<EffectData>> _effectItems;

        /// <summary>
        /// Only the highest-effect suitable entry is used: LastThing chooses among its received
        /// things against the held ids, and the cell found by that name is wrapped in a new Cell
        /// with index 0 and zero position; null when nothing fits.
        /// </summary>
        public Cell NeedForRefill(string characteristic, bool up = true)
        {
            var things = new List<string>();

            // With no backpack only the consumator cells are searched.
            if (_playerBackpacksManager.Backpack != null)
            {
                var myBackPack = GetPlayerItems(_playerBackpacksManager.Backpack.Cells);
                things.AddRange(myBackPack);
            }

            var myBelly = GetPlayerItems(_consumator.ForEatCells);
            things.AddRange(myBelly);

            var result = SuitableItems(things, characteristic, up);

            foreach (var effectData in result)
            {
                var things2 = effectData.ReceivedValue.Select(x => x.Thing).ToList();
                var last = things2.LastThing(things);
                var cell = _playerBackpacksManager.FromName(last);

                return new Cell(0, Vector2.zero, cell);
            }

            return null;
        }

        /// <summary>
        /// _workCharacteristics is filled from the need keys only while it is empty, so keys that
        /// appear later are never added, while _effectItems is rebuilt on every call with entries
        /// for (work characteristic, requested characteristic) sorted by Effect, highest first.
        /// </summary>
        private void Init(string characteristic)
        {
            _effectItems = new Dictionary<string, List<EffectData>>();
            if (_workCharacteristics.Count == 0) _workCharacteristics.AddRange(GetNeed().Keys);

            foreach (var item in _workCharacteristics)
            {
                var effectData = _effectsData.EffectItems((item, characteristic));
                var sortData = effectData.OrderByDescending(x => x.Effect).ToList();
                _effectItems[item] = sortData;
            }
        }

        /// <summary>
        /// Same rebuild as Init without filling _workCharacteristics, then logs the list for the
        /// requested characteristic.
        /// </summary>
        private void OnConsumeFor(string characteristic)
        {
            _effectItems = new Dictionary<string, List<EffectData>>();

            foreach (var item in _workCharacteristics)
            {
                var effectData = _effectsData.EffectItems((item, characteristic));
                var sortData = effectData.OrderByDescending(x => x.Effect).ToList();
                _effectItems[item] = sortData;
            }

            LogList(characteristic, _effectItems[characteristic]);
        }

        private void LogList(string header, List<EffectData> list)
        {
            var sb = new StringBuilder();
            sb.AppendLine($"Похоже PhoneUI - {header}");

            sb.AppendLine("start-----------");
            foreach (var item in list)
                sb.AppendLine(item.Thing);
            sb.AppendLine("end-------------");

            Debug.LogWarning(sb.ToString());
        }

        /// <summary>
        /// A cell with no thing, or with a thing id missing from the database, gives the default
        /// pair with a null Value and is skipped; duplicate ids are kept.
        /// </summary>
        private List<string> GetPlayerItems(Cell[] cells)
        {
            var equals = new List<string>();

            foreach (var cell in cells)
            {
                var first = _itemsDb.Things.FirstOrDefault(x => cell.Thing != null && x.Key == cell.Thing.Id);
                if (first.Value == null) continue;

                equals.Add(first.Value.Id);
            }

            return equals;
        }

        private List<EffectData> SuitableItems(List<string> things, string characteristic, bool up)
        {
            Init(characteristic);
            var result = new List<EffectData>();

            var need = GetNeed();

            foreach (var item in _effectItems[characteristic])
            {
                // Only effects of items the caller holds are considered.
                if (things.Contains(item.Thing) == false) continue;

                // When raising, a single-action item compares Effect with the raw signed need:
                // need 30 accepts Effect 20 and rejects 40.
                if (item.CountActions == 1 && up)
                {
                    if (item.Effect > need[characteristic])
                        continue;

                    result.Add(item);
                    continue;
                }

                // Needs are compared by magnitude: a need of -25 gives sign -1 and workEffect 25.
                var sign = Math.Sign(need[characteristic]);
                var workEffect = need[characteristic] * sign;

                var sign2 = Math.Sign(need[item.TargetCharacteristicToReceived]);
                var workOtherEffect = need[item.TargetCharacteristicToReceived] * sign2;

                if (item.Effect > workEffect)
                    continue;

                var actions = item.ReceivedValue.Where(x => x.Characteristic == characteristic).ToList();
                var actions2 = item.ReceivedValue.Where(x => x.Characteristic == item.TargetCharacteristicToReceived).ToList();
                var actionsNonValid = item.ValidationValue.Where(x => _workCharacteristics.Contains(x.Characteristic) == false).ToList();
                // Both characteristics get a "+" key with need 1, so an action on such a key
                // passes GetBest and GetPlusOrOver only with a value of at most 1.
                need[$"{characteristic}+"] = 1; ;
                need[$"{item.TargetCharacteristicToReceived}+"] = 1;
                var bestPair = GetBest(actions, actions2, need);
                var actNotValid = GetPlusOrOver(actionsNonValid, need);

                // A -2 pair is dropped when the need magnitudes differ by more than NoConflict:
                // needs 30 and -10 give a gap of 20, rejected with NoConflict 15.
                if (bestPair == -2 && Math.Abs(workOtherEffect - workEffect) > item.NoConflict)
                    continue;

                // Together with the check above, only a -2 pair within NoConflict and no
                // over-limit validation action lets an item through.
                if (bestPair == -1 || bestPair == 0 || actNotValid == -1)
                    continue;

                result.Add(item);
            }

            return result.OrderByDescending(x => x.Effect).ToList();
        }

        /// <summary>
        /// Searches the backpack only, not the consumator cells, and returns the Item for the
        /// highest-effect match.
        /// </summary>
        public Item GetSuitableItem(string characteristic)
        {
            var things = new List<string>();
            if (_playerBackpacksManager.Backpack != null)
            {
                var playerBackpack = GetPlayerItems(_playerBackpacksManager.Backpack.Cells);
                things.AddRange(playerBackpack);
            }
            var result = SuitableItems(things, characteristic, true);

            if (result.Count == 0)
                return null;

            var id = result.First().Thing;
            return _itemsDb.Things.FirstOrDefault(x => x.Value != null && x.Value.Id == id).Value;
        }

        public Item GetSuitableItemForBuyers(string characteristic)
        {
            var things = new List<string>();

            foreach (var item in _itemsDb.Things)
            {
                if (item.Value != null)
                    things.Add(item.Value.Id);
            }

            var result = SuitableItems(things, characteristic, true);

            if (result.Count == 0)
                return null;

            // The int overload excludes the upper bound, so every index of result is equally
            // likely.
            var random = UnityEngine.Random.Range(0, result.Count);
            var thing = result[random];

            return _itemsDb.Things.FirstOrDefault(x => x.Value != null && x.Value.Id == thing.Thing).Value;
        }

        /// <summary>
        /// Returns -1 when an action exceeds its need magnitude or a same-characteristic pair
        /// misses, -2 when such a pair sums to the need shifted by one toward zero, and 0
        /// otherwise; First requires both lists to be non-empty.
        /// </summary>
        private int GetBest(List<EffectActionData> aActions, List<EffectActionData> bActions,
            Dictionary<string, int> need)
        {
            var sign1 = Math.Sign(need[aActions.First().Characteristic]);
            var workAEffect = need[aActions.First().Characteristic] * sign1;

            var sign2 = Math.Sign(need[bActions.First().Characteristic]);
            var workBEffect = need[bActions.First().Characteristic] * sign2;

            foreach (var action in aActions)
            {
                if (action.Value > workAEffect)
                    return -1;

                foreach (var bAction in bActions)
                {
                    if (bAction.Value > workBEffect)
                    {
                        return -1;
                    }

                    if (bAction.Characteristic == action.Characteristic)
                    {
                        // og moves the target toward zero: need 10 gives og -1, so values 4 and 5
                        // summing to 9 return -2.
                        var og = need[action.Characteristic] > 0 ? -1 : 1;

                        for (var i = 0; i < 3; i++)
                        {
                            if (action.Value + bAction.Value == need[action.Characteristic] + og)
                            {
                                return -2;
                            }
                        }

                        return -1;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns -1 as soon as any action's value exceeds the magnitude of its need, and 0
        /// otherwise, including for an empty list.
        /// </summary>
        private int GetPlusOrOver(List<EffectActionData> actions, Dictionary<string, int> need)
        {
            foreach (var action in actions)
            {
                var sign = Math.Sign(need[action.Characteristic]);
                var workEffect = need[action.Characteristic] * sign;

                if (action.Value > workEffect)
                    return -1;
            }

            return 0;
        }

        private Dictionary<string, int> GetNeed()
        {
            var change = _characteristicsManager.ChangeCharacteristics();
            return change;
        }

        /// <summary>
        /// Tells whether the player holds the item.
        /// </summary>
        public void Provide(string item, Action<bool> done) => done?.Invoke(_playerBackpacksManager.FromName(item) != null);
    }
}
