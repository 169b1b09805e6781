/*
 * Serializable skill definition holding its branch, icon, prerequisite skills, effect types and
 * level data. The branches array starts empty rather than null, so a new instance can be iterated
 * without a null check.
 */
using System;
using System.Collections.Generic;

namespace DefaultNamespace
{
    [Serializable]
    public class SkillValue
    {
        public string Uid;
        public SkillBranch Branch;
        public string Icon;
        public List<PreviousSkill> PreviousSkills;
        public List<SkillEffectType> Effects;
        public List<SkillLevelValue> Levels;
        /// <summary>
        /// The skills that open from this one.
        /// </summary>
        public SkillValue[] branches = new SkillValue[0];
    }
}
