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

        /// <summary>
        /// Value is a percent of the characteristic's maximum.
        /// </summary>
        public bool IsPercent;

        /// <summary>
        /// Seconds one pass of an effect takes to hand on the whole Value.
        /// </summary>
        public float Interval;

        /// <summary>
        /// The change may be turned back (Invert) when its effect ends.
        /// </summary>
        public bool IsInvert;

        /// <summary>
        /// The part of Value the running pass has handed on so far.
        /// </summary>
        [NonSerialized] private int _reached;

        public void Invert()
        {
            Value = -Value;
            _reached = 0;
        }

        /// <summary>
        /// The part of the change a running tween has reached since its last step: reached runs
        /// from 0 to Value (or, for a percent change, from 1 to 1 + Value/100) over one pass; a lower
        /// reading starts a new pass.
        /// </summary>
        public static ChangesData operator *(float reached, ChangesData data)
        {
            var now = (int)(data.IsPercent ? (reached - 1f) * 100f : reached);
            if (Math.Abs(now) < Math.Abs(data._reached))
                data._reached = 0;

            var part = (ChangesData)data.MemberwiseClone();
            part.Value = now - data._reached;
            data._reached = now;
            return part;
        }
    }
}
