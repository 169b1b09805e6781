using System;

namespace DefaultNamespace.ModernShop
{
    /// <summary>
    /// A timer a purchase starts: the goods and how long it runs (their value and the start are handed in,
    /// not kept).
    /// </summary>
    public class TimerData
    {
        public readonly string Uid;
        public readonly TimeSpan Duration;

        public TimerData(string uid, int value, TimeSpan duration, DateTime start)
        {
            Uid = uid;
            Duration = duration;
        }
    }
}
