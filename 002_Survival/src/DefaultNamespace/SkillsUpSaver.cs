/*
 * Keeps the player's acquired skill levels as uid/level pairs stored as JSON in player prefs, and
 * checks the skills data against them. Initialize must run first: it loads the list and reapplies
 * the saved level's effect for each top-level skill, except health effects. AddLevel raises or
 * creates an entry and saves at once. It sends an analytics event only when an existing entry is
 * raised. The query methods compare saved levels with each skill's level table, player-level
 * requirement and prerequisites to count the skills available now and to pick the cost of the next
 * level.
 */
using System.Collections.Generic;
using Acme.Cloud.DataService.Interfaces;
using Adrvertise;
using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
    public class SkillsUpSaver : IInitializable
    {
        private readonly IDataService _dataService;
        private readonly SkillsData _skillsData;
        private readonly SkillEffectChange _skillEffectChange;
        private readonly AnalyticsRaft _analytics;
        private const string SAVE_KEY = "skills.now";
        /// <summary>
        /// Null until Load runs in Initialize; every other method reads it.
        /// </summary>
        private List<SaveValue> _list;

        [System.Serializable]
        private class SaveValue
        {
            public string Uid;
            public int Level;
        }

        /// <summary>
        /// Wraps the list because JsonUtility serializes objects, not a bare list at the top level.
        /// </summary>
        [System.Serializable]
        private class SaveList
        {
            public List<SaveValue> Items = new List<SaveValue>();
        }
        
        public void Initialize()
        {
            Load();
            SendSkillEffects();
        }

        /// <summary>
        /// For every saved entry, finds entries of data with the same uid and applies the effect at
        /// index Level of their table. Only the entries of data are searched, not their branches,
        /// so saved branch uids apply nothing here.
        /// </summary>
        private void SendSkillEffects()
        {
            foreach (var item in _list)
            {
                foreach (SkillValue x in _skillsData.data)
                {
                    if (x.Uid == item.Uid)
                    {
                        if (x.Levels[item.Level].Effect != ConstEffectType.Health)
                        {
                            _skillEffectChange.UpEffect(x.Levels[item.Level].Effect, x.Levels[item.Level].Value);
                        }
                    }
                }
            }
        }

        public void AddLevel(string uid)
        {
            // A uid is stored at most once, since a new entry is added only when Find returns
            // none.
            var value = _list.Find(x => x.Uid == uid);
            
            if (value != null)
            {
                value.Level++;
                SendAnalytics(value);
            }
            else
            {
                // A first purchase starts at level 1 and sends no analytics event.
                _list.Add(new SaveValue {Uid = uid, Level = 1});
            }
            
            Save();
        }

        private void SendAnalytics(SaveValue value)
        {
            // Looks the uid up among branches: GetIndexBranch gives the data entry that holds it
            // and GetLine its position in that entry's branches. Both fall back to 0 when no
            // branch matches.
            var indexBranch = GetIndexBranch(value);
            var line = GetLine(value);

            var skillValue = _skillsData.data[indexBranch].branches[line];

            _analytics.SendEvent("skill_acquired", ("skill_index", skillValue.Uid), ("skill_level", value.Level), ("skill_type", skillValue.Branch));
        }

        private int GetIndexBranch(SaveValue value)
        {
            for (var i = 0; i < _skillsData.data.Length; ++i)
            {
                foreach (var branch in _skillsData.data[i].branches)
                {
                    if (branch.Uid == value.Uid)
                    {
                        return i;
                    }
                }
            }

            return 0;
        }
        
        private int GetLine(SaveValue value)
        {
            for (var i = 0; i < _skillsData.data.Length; ++i)
            {
                for (var j = 0; j < _skillsData.data[i].branches.Length; ++j)
                {
                    if (_skillsData.data[i].branches[j].Uid == value.Uid)
                    {
                        return j;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Counts each top-level skill that isn't maxed and whose player level is reached. Only
        /// when a skill fails that test are its branches checked, each counting if it isn't maxed,
        /// its prerequisites are met and its player level is reached. Example: a maxed skill with
        /// two branches, one of them unlocked, adds 1.
        /// </summary>
        public int GetQuantityAvailable(int playerLvl)
        {
            var count = 0;
            foreach (var skill in _skillsData.data)
            {
                if (!IsSkillLevelMax(skill) && IsSkillActive(skill, playerLvl))
                {
                    ++count;
                }
                else
                {
                    foreach (var x in skill.branches)
                    {
                        if (!IsSkillLevelMax(x) && IsPreviousSkillsDone(x) && IsSkillActive(x, playerLvl))
                        {
                            ++count;
                        }
                    }
                }
            }

            return count;
        }

        public bool IsSkillLevelMax(SkillValue skill)
        {
            var value = _list.Find(x => x.Uid == skill.Uid);
            if (value == null)
            {
                return false;
            }

            // The saved level counts acquired levels, so with 3 entries in Levels a saved 3 is
            // max; an unsaved uid is never max.
            return value.Level >= skill.Levels.Count;
        }
        
        public bool IsSkillActive(SkillValue skill, int playerLvl)
        {
            return IsPlayerLevelForSkill(skill, playerLvl);
        }
        
        /// <summary>
        /// Only the first level's PlayerLevel is checked; a skill with an empty Levels table always
        /// passes.
        /// </summary>
        public bool IsPlayerLevelForSkill(SkillValue skill, int playerLvl)
        {
            if (skill.Levels.Count < 1)
            {
                return true;
            }

            if (playerLvl >= skill.Levels[0].PlayerLevel)
            {
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// True only if every prerequisite is saved at or above its required level; an empty
        /// PreviousSkills list gives true.
        /// </summary>
        public bool IsPreviousSkillsDone(SkillValue skill)
        {
            foreach (var prev in skill.PreviousSkills)
            {
                var value = _list.Find(x => x.Uid == prev.Skill);
                if (value == null)
                {
                    return false;
                }

                if (value.Level < prev.Level)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns, in listed order, the prerequisites that fail the test IsPreviousSkillsDone
        /// applies; the list is empty when all are met.
        /// </summary>
        public List<PreviousSkill> GetPreviousSkills(SkillValue skill)
        {
            var list = new List<PreviousSkill>();
            foreach (var prev in skill.PreviousSkills)
            {
                var value = _list.Find(x => x.Uid == prev.Skill);
                if (value == null)
                {
                    list.Add(prev);
                    continue;
                }

                if (value.Level < prev.Level)
                {
                    list.Add(prev);
                    continue;
                }
            }

            return list;
        }

        public bool IsSkillActiveForView(SkillValue skill, int playerLvl)
        {
            var level = GetLevelUp(skill.Uid);

            // Needs a started skill below its max: with 3 levels, saved levels 1 and 2 pass, while
            // 0 and 3 do not.
            return IsPlayerLevelForSkill(skill, playerLvl) && level > 0 && level < skill.Levels.Count;
        }

        public int GetLevelUp(string uid)
        {
            SaveValue value = _list.Find(x => x.Uid == uid);
            if (value == null)
            {
                return 0;
            }

            return value.Level;
        }

        public int GetCostCurrentLevel(SkillValue value)
        {
            // Indexes Levels by the saved level, so an unsaved skill reads entry 0 and a skill at
            // level 1 reads entry 1, the next level to buy.
            var level = GetLevelUp(value.Uid);

            return value.Levels[level].Cost;
        }
        
        public int GetCostVideoLevel(SkillValue value)
        {
            // Uses the same index as GetCostCurrentLevel, read for the video price.
            var level = GetLevelUp(value.Uid);

            return value.Levels[level].CostForVideo;
        }

        private void Load()
        {
            if (PlayerPrefsWrapper.HasKey(SAVE_KEY))
            {
                var str = PlayerPrefsWrapper.GetString(SAVE_KEY);
                // A missing key or JSON that parses to null leaves an empty list.
                _list = JsonUtility.FromJson<SaveList>(str)?.Items ?? new List<SaveValue>();
            }
            else
            {
                _list = new List<SaveValue>();
            }
        }

        private void Save()
        {
            // Writes the whole list each time, replacing the stored string.
            var str = JsonUtility.ToJson(new SaveList {Items = _list});
            PlayerPrefsWrapper.SetString(SAVE_KEY, str);
        }
    }
}
