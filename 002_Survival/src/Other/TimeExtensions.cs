using UnityEngine;

namespace Other
{
    public static class TimeExtensions
    {
        /// <summary>
        /// The time of the key after which the curve stops rising (the last key when it never falls).
        /// </summary>
        public static float GetTimeOfEndIncrease(this AnimationCurve curve)
        {
            var keys = curve.keys;
            for (var i = 1; i < keys.Length; i++)
                if (keys[i].value < keys[i - 1].value)
                    return keys[i - 1].time;
            return keys.Length == 0 ? 0f : keys[keys.Length - 1].time;
        }

        /// <summary>
        /// Hours as a clock time: 13.5 reads "13:30".
        /// </summary>
        public static string AsTime(this float hours)
        {
            var minutes = Mathf.FloorToInt(Mathf.Repeat(hours, 24f) * 60f);
            return $"{minutes / 60:00}:{minutes % 60:00}";
        }
    }
}
