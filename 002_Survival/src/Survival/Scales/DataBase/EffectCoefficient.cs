using System;
using System.Collections.Generic;
using System.Linq;

namespace Survival.Scales.DataBase
{
    /// <summary>
    /// What an effect becomes while its coefficient lies in (MinCoef, MaxCoef]: each action on
    /// ChangedUid moves to OnUid, and the effect's views read this name, description and value.
    /// </summary>
    [Serializable]
    public class EffectCoefficient
    {
        public float MinCoef;
        public float MaxCoef;
        public int Value;
        public string NameUid;
        public string DescriptionUid;
        public List<CoefficientEffect> Effects = new List<CoefficientEffect>();

        public EffectCoefficient Copy()
        {
            var copy = (EffectCoefficient)MemberwiseClone();
            copy.Effects = Effects.Select(e => e.Clone()).ToList();
            return copy;
        }
    }

    [Serializable]
    public class CoefficientEffect
    {
        public string ChangedUid;
        public string OnUid;
        public string IfScale;

        public CoefficientEffect Clone() => (CoefficientEffect)MemberwiseClone();
    }

    /// <summary>
    /// A skill effect the effect depends on.
    /// </summary>
    [Serializable]
    public class SkillInfo
    {
        public DefaultNamespace.SkillEffectType Skill;

        public SkillInfo Clone() => (SkillInfo)MemberwiseClone();
    }
}
