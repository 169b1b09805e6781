/*
 * Serializable pair of skill and level, listed in SkillValue.PreviousSkills.
 */
using System;

namespace DefaultNamespace
{
    [Serializable]
    public class PreviousSkill
    {
        public string Skill;
        public int Level;
    }
}
