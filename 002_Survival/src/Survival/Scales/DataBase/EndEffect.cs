using System;

namespace Survival.Scales.DataBase
{
    /// <summary>
    /// EndValue is a string whatever End is, so a time end must be parsed from it.
    /// </summary>
    [Serializable]
    public class EndEffect
    {
        public EndType End;
        public string EndValue;
        public string EndSignal;
    }
}
