/*
 * Holds a downloadable table of per-level rows (ExpValue) and answers lookups by level: experience
 * threshold, hit points, armour, regen time and experience per ExpType. Lookups go through
 * GetValue, which takes the first row whose Level matches, so rows are found by their Level value
 * and not their list position. ExpForLevel is the exception and walks the list by index.
 */
using System.Collections.Generic;
using System.Linq;
using Survival.Models;
using UnityEngine;
using UnityEngine.Serialization;

namespace DefaultNamespace.Exp
{
    [CreateAssetMenu(fileName = "ExpData", menuName = "Game/ExpData", order = 0)]
    public class ExpData : DownloadableScriptableObject
    {
        [FormerlySerializedAs("levels")] [SerializeField] private List<ExpValue> _res = default;

        public int LevelMax()
        {
            // Enumerable.Max throws on an empty list, and First throws for a level with no row.
            return _res.Max(x => x.Level);
        }

        private ExpValue GetValue(int level)
        {
            return _res.First(x => x.Level == level);
        }

        public int ForLevel(int level)
        {
            return GetValue(level).ForLevel;
        }

        public int HpOnLevel(int level)
        {
            return GetValue(level).Hp;
        }
        
        public int ArmorOnLevel(int level)
        {
            return GetValue(level).Armor;
        }

        public int ExpForType(ExpType type, int level)
        {
            var value = GetValue(level);
            if (value == null) return 0;

            return value.GetValue(type);
        }

        public float GetTimeHpRegen(int level)
        {
            return GetValue(level).TimeHpRegen;
        }

        public int ExpForLevelUp(int currentExp, int level)
        {
            // At the top level there is nothing left to earn, so it returns 0. Otherwise it is the
            // next level's threshold minus the current experience: a threshold of 300 with 250
            // held gives 50.
            if (level == LevelMax())
            {
                return 0;
            }

            var current = ForLevel(level + 1);
            return current - currentExp;
        }

        public int ExpForLevel(int playerLevel, int difference)
        {
            // Shifts the player's row position by difference and clamps it to 0 through LevelMax()
            // - 1. With levels 1 to 5 stored in order, level 3 is index 2, and a difference of +4
            // gives 6, which is clamped to 4.
            var index = _res.FindIndex(x => x.Level == playerLevel);
            index += difference;
            
            index = Mathf.Max(0, index);
            index = Mathf.Min(index, LevelMax() - 1);

            return _res[index].ForLevel;
        }

        /// <summary>
        /// The experience of each level, by level (0 for a level the table lacks).
        /// </summary>
        public LevelTable ExpTable => new LevelTable(this);

        public class LevelTable
        {
            private readonly ExpData _data;

            public LevelTable(ExpData data) => _data = data;

            public int this[int level] => _data._res.FirstOrDefault(x => x.Level == level)?.ForLevel ?? 0;
        }
    }
}
