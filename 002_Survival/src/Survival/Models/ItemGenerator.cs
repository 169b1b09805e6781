/*
 * Builds a list of weighted spawn entries from a CSV-style file and picks from it. Initialize must
 * run first: it replaces the serialized list with one PickableRandom per parsed row. Get() then
 * filters entries by the player's level and makes a weighted random choice, while the uid lookups
 * and the tutorial sequence search the same list. Clear empties both lists, and the special-item
 * flag gates CanSpawnSpecialItem.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Serialization;
using Acme.Cloud;


namespace Survival.Models
{
    /// <summary>
    /// Manages the creation of objects in a random form
    /// </summary>
    [CreateAssetMenu(menuName = ApplicationModel.APP_NAME + "/Prefab Generator", fileName = "prefabGenerator")]
    public class ItemGenerator : DownloadableScriptableObject
    {
        [FormerlySerializedAs("Generators")]
        [SerializeField]
        private List<PickableRandom> _generators;
        /// <summary>
        /// Filled only by Get(), so it is null until the first random pick.
        /// </summary>
        private List<PickableRandom> _generatorsAvailable;

        /// <summary>
        /// Position in the four-step tutorial sequence; 0 before the first call.
        /// </summary>
        private int _tutorLogCount;
        
        public void Initialize()
        {
            // create dinamically the object ItemEntry from file
            var lines = File.ReadAllLines(SpreadSheetDownloader).Select(x => x.ExplodeCsv()).Where(x => x.Length > 0);
            // The list is rebuilt from the file on each call, discarding serialized entries; rows
            // with no fields were already dropped by the Where above.
            _generators = new List<PickableRandom>();

            foreach (var line in lines)
            {
                ItemEntry entry;

                // Columns 0 to 3 are required: a missing column or an unparsable number skips the
                // whole row.
                try
                {
                    entry = new ItemEntry()
                    {
                        Name = line[0],
                        Chance = float.Parse(line[1]),
                        Min = int.Parse(line[2]),
                        Max = int.Parse(line[3])
                    };
                }
                catch
                {
                    continue;
                }

                // The remaining columns are optional; a missing or bad value keeps the default, so
                // IsSpecial stays false, Group keeps its default and MinPlayerLevel stays 0.
                try
                {
                    entry.IsSpecial = bool.Parse(line[4]);
                }
                catch
                {

                }

              

                try
                {
                    // An unparsable or missing kind falls back to Tools.
                    entry.Kind = (Things.Enums.ThingClass)Enum.Parse(typeof(Things.Enums.ThingClass), line[5]);
                }
                catch
                {
                    entry.Kind = Things.Enums.ThingClass.Tools;
                }


                try
                {
                    entry.Group = (Things.Enums.ThingGroup)Enum.Parse(typeof(Things.Enums.ThingGroup), line[6]);
                }
                catch
                {

                }

                try
                {
                    entry.MinPlayerLevel = int.Parse(line[7]);
                }
                catch
                {

                }


                // Missing durabilities become -1 rather than 0.
                try
                {
                    entry.MinDurability = int.Parse(line[8]);
                }
                catch
                {
                    entry.MinDurability = -1;
                }
                try
                {
                    entry.MaxDurability = int.Parse(line[9]);
                }
                catch
                {
                    entry.MaxDurability = -1;
                }

                _generators.Add(new PickableRandom(entry));
            }

        }

        public override void Clear()
        {
            _generators.Clear();
            _generatorsAvailable?.Clear();
        }

        public IPickable Get(string uid)
        {
            // Returns the first entry with that uid, or null.
            return _generators.FirstOrDefault(x => x.Uid == uid);
        }

        public IPickable Get()
        {
            // With no player data every entry qualifies; otherwise only those whose LevelMin is at
            // most the player's level.
            _generatorsAvailable = _generators.Where(x => GameConfigurationManager.RaftPlayerData == null ||
                GameConfigurationManager.RaftPlayerData.Level >= x.LevelMin).ToList();

            var acumulativo = _generatorsAvailable.Sum(x => x.ChanceToSpawn);

            // Example: weights 1 and 3 give a total of 4; r = 2.5 fails 2.5 <= 1, then passes 2.5
            // <= 4, returning the second entry.
            var r = UnityEngine.Random.Range(0f, acumulativo);

            var acumulativo2 = 0f;
            foreach (var pr in _generatorsAvailable)
            {
                if (r <= pr.ChanceToSpawn + acumulativo2)
                {
                    return pr;
                }

                acumulativo2 += pr.ChanceToSpawn;
            }
            // Reached when no entry qualifies, since the total is then 0 and the loop has nothing
            // to test.
            return null;
        }

        public IPickable GetForTutorialLog()
        {
            _tutorLogCount++;
            // Calls cycle through four uids in order; after the fourth the counter resets, so the
            // fifth call returns the first again. Get returns null for an absent uid.
            switch (_tutorLogCount)
            {
                default:
                case 1:
                    return Get("acacia2");
                case 2:
                    return Get("shrub");
                case 3:
                    return Get("log_mm");
                case 4:
                    {
                        _tutorLogCount = 0;
                        return Get("log_xxl");
                    }
            }
        }

        public PickableRandom GetPickableRandom(string uid)
        {
            return _generators.FirstOrDefault(x => x.Uid == uid);
        }

        private bool _blockSpecial;

        /// <summary>
        /// Stops (or lets again) special items being spawned on the map.
        /// </summary>
        public void BlockSpawnSpecialItemInMap(bool block) => _blockSpecial = block;

        /// <summary>
        /// Whether a special item may be spawned: not blocked, and one is available.
        /// </summary>
        public bool CanSpawnSpecialItem() => !_blockSpecial && _generators.Any(x => x.IsSpecial && x.IsAvailable);
    }
}
