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

        /// <summary>
        /// The signals that end the effect: EndSignal for a signal end, none for a time end.
        /// </summary>
        public EndEffect Clone() => (EndEffect)MemberwiseClone();

        public System.Collections.Generic.List<string> Signals =>
            End == EndType.signal ? new System.Collections.Generic.List<string> { EndSignal } : new System.Collections.Generic.List<string>();
    }
}
