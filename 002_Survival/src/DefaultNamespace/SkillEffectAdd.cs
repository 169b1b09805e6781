/*
 * Serializable list of integer percents for one skill effect type.
 */
using System;
using System.Collections.Generic;

namespace DefaultNamespace
{
    [Serializable]
    public class SkillEffectAdd
    {
        public SkillEffectType Uid;
        public List<int> Percent;
    }
}
