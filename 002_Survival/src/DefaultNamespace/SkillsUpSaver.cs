using System.Collections.Generic;
using Acme.Cloud.DataService.Interfaces;
using Adrvertise;
using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
    /// <summary>
    /// Keeps bought skill levels as uid/level pairs under one key in player prefs and replays their
    /// effects on startup.
    /// </summary>
    public class SkillsUpSaver : IInitializable
    {
        private readonly IDataService _dataService;
        private readonly SkillsData _skillsData;
        private readonly SkillEffectChange _skillEffectChange;
        private readonly AnalyticsRaft _analytics;
        private const string SAVE_KEY = "skills.now";
        private List<SaveValue> _list;

        [System.Serializable]
        private class SaveValue
        {
            public string Uid;
            public int Level;
        }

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

        private void SendSkillEffects()
        {
            // Runs once from Initialize, after Load; the saved level indexes effectList and
            // valueList directly, so a level equal to the list length would throw here.
            foreach (var item in _list)
            {
                foreach (SkillValue x in _skillsData.data)
                {
                    if (x.uid == item.Uid)
                    {
                        // Health effects are not replayed on load; every other effect at the saved
                        // level is sent again.
                        if (x.effectList[item.Level] != ConstEffectType.Health)
                        {
                            _skillEffectChange.UpEffect(x.effectList[item.Level], x.valueList[item.Level]);
                        }
                    }
                }
            }
        }

        public void AddLevel(string uid)
        {
            // A uid seen for the first time starts at level 1 and sends no analytics event; only
            // later levels do.
            var value = _list.Find(x => x.Uid == uid);
            
            if (value != null)
            {
                value.Level++;
                SendAnalytics(value);
            }
            else
            {
                _list.Add(new SaveValue {Uid = uid, Level = 1});
            }
            
            // Every change is written at once, so a crash loses no purchase.
            Save();
        }

        private void SendAnalytics(SaveValue value)
        {
            var indexBranch = GetIndexBranch(value);
            var line = GetLine(value);

            // Falls back to index 0 when the uid is not found in any branch, so the event can name
            // the wrong skill.
            var skillValue = _skillsData.data[indexBranch].branches[line];

            _analytics.SendEvent("skill_acquired", ("skill_index", skillValue.uid), ("skill_level", value.Level), ("skill_type", skillValue.skillType));
        }

        private int GetIndexBranch(SaveValue value)
        {
            for (var i = 0; i < _skillsData.data.Length; ++i)
            {
                foreach (var branch in _skillsData.data[i].branches)
                {
                    if (branch.uid == value.Uid)
                    {
                        return i;
                    }
                }
            }

            // Returns 0 on no match, which cannot be told apart from a real match in the first
            // entry.
            return 0;
        }
        
        private int GetLine(SaveValue value)
        {
            for (var i = 0; i < _skillsData.data.Length; ++i)
            {
                for (var j = 0; j < _skillsData.data[i].branches.Length; ++j)
                {
                    if (_skillsData.data[i].branches[j].uid == value.Uid)
                    {
                        return j;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Counts a top-level skill once when it can be upgraded; only when it cannot are its
        /// branches counted, each needing its previous skills and the player level.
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
                    foreach (SkillBranch x in skill.branches)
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
            var value = _list.Find(x => x.Uid == skill.uid);
            if (value == null)
            {
                return false;
            }

            // A skill with three effects is maxed at level 3, since levels 0 to 2 index
            // effectList.
            return value.Level >= skill.effectList.Length;
        }
        
        public bool IsSkillActive(SkillValue skill, int playerLvl)
        {
            return IsPlayerLevelForSkill(skill, playerLvl);
        }
        
        public bool IsPlayerLevelForSkill(SkillValue skill, int playerLvl)
        {
            // No level requirement means the skill is always open; only the first entry of
            // needLevel is checked.
            if (skill.needLevel.Length < 1)
            {
                return true;
            }

            if (playerLvl >= skill.needLevel[0].Level)
            {
                return true;
            }

            return false;
        }
        
        public bool IsPreviousSkillsDone(SkillValue skill)
        {
            foreach (var prev in skill.previousSkills)
            {
                // A required skill never bought counts as not done, the same as one below its
                // required level.
                var value = _list.Find(x => x.Uid == prev.SkillValue.uid);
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
        /// Returns the requirements still unmet; an empty list means all are met.
        /// </summary>
        public List<PreviousSkill> GetPreviousSkills(SkillValue skill)
        {
            var list = new List<PreviousSkill>();
            foreach (var prev in skill.previousSkills)
            {
                var value = _list.Find(x => x.Uid == prev.SkillValue.uid);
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
            var level = GetLevelUp(skill.uid);

            // Shown as active only once bought at least once and not yet maxed.
            return IsPlayerLevelForSkill(skill, playerLvl) && level > 0 && level < skill.effectList.Length;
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
            var level = GetLevelUp(value.uid);

            // Indexes by the current level, so at max level this reads past gainLvlCost unless it
            // holds one more entry than effectList.
            return value.gainLvlCost[level];
        }
        
        public int GetCostVideoLevel(SkillValue value)
        {
            var level = GetLevelUp(value.uid);

            return value.timeGain[level];
        }

        private void Load()
        {
            if (PlayerPrefsWrapper.HasKey(SAVE_KEY))
            {
                var str = PlayerPrefsWrapper.GetString(SAVE_KEY);
                // Bad or empty JSON yields an empty list instead of null, so later Find calls
                // never see a null list.
                _list = JsonUtility.FromJson<SaveList>(str)?.Items ?? new List<SaveValue>();
            }
            else
            {
                _list = new List<SaveValue>();
            }
        }

        private void Save()
        {
            var str = JsonUtility.ToJson(new SaveList {Items = _list});
            PlayerPrefsWrapper.SetString(SAVE_KEY, str);
        }
    }
}
