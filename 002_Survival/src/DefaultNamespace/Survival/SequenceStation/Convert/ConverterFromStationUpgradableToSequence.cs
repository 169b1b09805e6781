/*
 * Migrates a station's saved long entries from a level-based layout into a container storage.
 * Convert reads the entries and stops unless IsNeedConvert accepts them. It then drops the Level
 * and TimeToUpgrade entries from that list and hands off to ConvertExisting. ConvertExisting
 * counts free and filled cells, clears the station storage and copies the item ids stored under
 * keys "0", "1", and so on. It then strips the obsolete keys from the station record, writes one
 * item per slot and resizes the grid. The ids are copied before RemoveUnnecessary runs, so the
 * removals cannot affect what gets written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Utils;
using Containers;
using Containers.Controllers;
using Survival.Models;
using UnityEngine;

namespace DefaultNamespace.Survival.SequenceStation.Convert
{
    public class ConverterFromStationUpgradableToSequence
    {
        private readonly ContainersFactory _containersFactory;
        private readonly Stations _stations;
        
        public void Convert(string stationUid, string stationName)
        {
            var entries = GetAllEntries(stationUid);
            if (!IsNeedConvert(entries))
            {
                return;
            }
        
            // IsNeedConvert has already confirmed that both keys exist, so neither index is -1.
            // The second index is looked up after the first removal, so it is never stale.
            var index = entries.FindIndex(x => x.Key == StationConstants.Level);
            entries.RemoveAt(index);
            index = entries.FindIndex(x => x.Key == StationConstants.TimeToUpgrade);
            entries.RemoveAt(index);
            
            ConvertExisting(stationUid, entries);
        }
        
        private void ConvertExisting(string stationUid, List<LongEntry> entries)
        {
            // Computed from the list that Convert already trimmed, before any station keys are
            // removed.
            var freeCellCount = CountFreeCells(entries);
            
            var cellsWithItem = CountCellsWithItem(entries);
            
            var storage = GetStorage(stationUid);
            // Cleared first so that slots 0 to cellsWithItem-1 receive only converted items.
            storage.Clear();

            var toConvert = new List<long>();
            for (var i = 0; i < cellsWithItem; ++i)
            {
                // Never -1: CountCellsWithItem already found every key from "0" to cellsWithItem-1
                // in this same list.
                var index = entries.FindIndex(x => x.Key == i.ToStringInvariant());
                var value = entries[index];
                toConvert.Add(value.Value);
            }
            
            RemoveUnnecessary(stationUid);
            
            for (var i = 0; i < cellsWithItem; ++i)
            {
                ConvertToMainCell(toConvert[i], i, stationUid, storage);
            }
            
            // Sizes the grid for filled plus free cells; for example, 2 items and 3 free cells
            // pass 5 to CalcGridSizes.
            storage.ResizeInventoryGrid(AlgorithmExtension.CalcGridSizes(cellsWithItem + freeCellCount));
            
            Console.WriteLine($"Station {stationUid} has entries: {entries.Concat("; ")}");
        }

        private int CountFreeCells(List<LongEntry> entries)
        {
            // Substring matches on both keys: 5 keys containing the empty-sub-cell marker and 2
            // containing the item-count key give 3. The result goes negative if count keys
            // outnumber empty markers.
            var neededFreeCount = 
                entries.Where(x => x.Key.Contains(GlobalKeys.EMPTY_SEQUENCE_SUB_CELL)).ToList().Count
                - entries.Where(x => x.Key.Contains(GlobalKeys.ITEM_COUNT_KEY_IN_SEQUENCE_STATION)).ToList().Count;
            return neededFreeCount;
        }
        
        private int CountCellsWithItem(List<LongEntry> entries)
        {
            var cellsWithItem = 0;
            // The lambda captures cellsWithItem, so each FindIndex searches for the updated
            // counter. Keys "0", "1", "3" give 2, because counting stops at the first gap and "3"
            // is never converted.
            for (var index = entries.FindIndex(x => x.Key == cellsWithItem.ToStringInvariant());
                 index != -1;
                 index = entries.FindIndex(x => x.Key == cellsWithItem.ToStringInvariant()))
            {
                ++cellsWithItem;
            }

            return cellsWithItem;
        }
        
        private void ConvertToMainCell(long cell, int slot, string stationUid, IStorage storage)
        {
            // Index -1 selects the main item prefix and turns the key suffix into "-1", while slot
            // still picks the storage position.
            ConvertCell(-1, slot, cell, stationUid, storage);
        }
        
        private void ConvertCell(int index, int slot, long cell, string stationUid, IStorage storage)
        {
            // Every key written below ends in this index text; for a main cell that text is "-1".
            var indexKey = index.ToStringInvariant();
            var prefixKey = index == -1 
                ? GlobalKeys.ITEM_KEY_IN_SEQUENCE_STATION 
                : GlobalKeys.ITEM_KEY_IN_SEQUENCE_STATION_SUB;
            
            SetStringEntry(prefixKey + indexKey, BlueprintConstant.EMPTY, stationUid);

            var itemCount = 1;
            
            Console.WriteLine($"Convert cell={cell}, cellNumber={index}");
            // Each converted cell writes into its own storage slot with a count of 1.
            storage.SetCount(slot, itemCount);
            // The long value read from the entry is narrowed to an int item id and created with
            // base durability.
            storage.CreateAndSetItem(slot, cell.ToInt(), GlobalKeys.BASE_DURABILITY);
            SetLongEntry(GlobalKeys.ITEM_COUNT_KEY_IN_SEQUENCE_STATION + indexKey, itemCount, stationUid);

            SetLongEntry(GlobalKeys.DURABILITY_KEY_IN_SEQUENCE_STATION + indexKey, GlobalKeys.BASE_DURABILITY, stationUid);
        }
     
        private void SetStringEntry(string key, string value, string stationUid)
        {
            var entry = new StringEntry
            {
                Key = key,
                Value = value
            };
            _stations.Add(stationUid, entry);
        }
        
        private void SetLongEntry(string key, long value, string stationUid)
        {
            var entry = new LongEntry
            {
                Key = key,
                Value = value
            };
            _stations.Add(stationUid, entry);
        }

        private IStorage GetStorage(string stationUid)
        {
            var storage = _containersFactory.Create(StationConstants.StationStorage + stationUid);
            return storage;
        }

        private void RemoveUnnecessary(string stationUid)
        {
            RemoveUnnecessaryKey(StationConstants.UpgradeTimer, stationUid);
            RemoveUnnecessaryKeys(GlobalKeys.ITEM_KEY_IN_SEQUENCE_STATION_SUB, stationUid);
            RemoveUnnecessaryKeys(GlobalKeys.ITEM_COUNT_KEY_IN_SEQUENCE_STATION, stationUid);
            RemoveUnnecessaryKeys(GlobalKeys.DURABILITY_KEY_IN_SEQUENCE_STATION, stationUid);
            RemoveUnnecessaryKeys(GlobalKeys.EMPTY_SEQUENCE_SUB_CELL, stationUid);
        }

        private void RemoveUnnecessaryKey(string removeKey, string stationUid)
        {
            // Exact-key match: the list is fetched again on each pass and one match is removed per
            // pass, until none is left.
            while (true)
            {
                var entries = _stations.Find(stationUid)?.Get(Container.Components.Station.Entries.LongEntries);
                var index = entries.FindIndex(x => x.Key == removeKey);
                if (index == -1) return;

                _stations.Find(stationUid).Get(Container.Components.Station.Entries.LongEntries).RemoveAt(index);
            }
        }
        
        private void RemoveUnnecessaryKeys(string removeKey, string stationUid)
        {
            // Substring match, so a key that contains the prefix with any index suffix is removed;
            // it loops until no key matches.
            while (true)
            {
                var entries = _stations.Find(stationUid)?.Get(Container.Components.Station.Entries.LongEntries);
                var index = entries.FindIndex(x => x.Key.Contains(removeKey));
                if (index == -1) return;

                _stations.Find(stationUid).Get(Container.Components.Station.Entries.LongEntries).RemoveAt(index);
            }
        }
        
        private bool IsNeedConvert(List<LongEntry> entries)
        {
            // A missing entry list means there is nothing to migrate, so Convert leaves the data
            // untouched.
            if (entries == null)
            {
                return false;
            }
            var hasLevelKey = entries.FindIndex(x => x.Key == StationConstants.Level) != -1;
            var hasTimeToUpgradeKey = entries.FindIndex(x => x.Key == StationConstants.TimeToUpgrade) != -1;
            if (hasLevelKey == false || hasTimeToUpgradeKey == false)
            {
                return false;
            }
            // Requires at least one item under key "0"; a station without one is not converted.
            var index = entries.FindIndex(x => x.Key == 0.ToStringInvariant());

            if (index == -1)
            {
                return false;
            }

            // Checks for an ItemCount entry under the SequenceStation constant's uid, not under
            // stationUid; converting proceeds only when it is absent.
            return GetAllEntries(StationConstants.SequenceStation).Find(x => x.Key == StationConstants.ItemCount) == null;
        }

        private List<LongEntry> GetAllEntries(string stationUid)
        {
            var entries = _stations.GetComponent(stationUid).Get(Container.Components.Station.Entries).LongEntries;
            return entries;
        }
    }
}
