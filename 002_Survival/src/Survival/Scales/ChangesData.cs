using System;

namespace Survival.Scales
{
    /// <summary>
    /// One requested change to a characteristic; Source tells where the change came from.
    /// </summary>
    public class ChangesData
    {
        public string Source;
        public DataBase.EffectType Type;
        public int Goal;
        public int Value;
    }
}
