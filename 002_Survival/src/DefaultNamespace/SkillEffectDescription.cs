/*
 * Serializable icon and localization strings for one skill effect type.
 */
using System;

namespace DefaultNamespace
{
    [Serializable]
    public class SkillEffectDescription
    {
        public SkillEffectType Uid;
        public string Icon;
        public string Localization;
    }
}
