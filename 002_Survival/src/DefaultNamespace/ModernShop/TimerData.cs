using System;

namespace DefaultNamespace.ModernShop
{
    /// <summary>
    /// A timer a purchase starts: the goods, their value, how long it runs and since when.
    /// </summary>
    public class TimerData
    {
        public readonly string Uid;
        public readonly int Value;
        public readonly TimeSpan Duration;
        public readonly DateTime Start;

        public TimerData(string uid, int value, TimeSpan duration, DateTime start)
        {
            Uid = uid;
            Value = value;
            Duration = duration;
            Start = start;
        }
    }
}
