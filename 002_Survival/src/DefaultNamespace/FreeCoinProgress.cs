using System;

namespace DefaultNamespace
{
    /// <summary>
    /// The free coins' progress as kept under its key: the coins waiting and when it was saved.
    /// </summary>
    public static class FreeCoinProgress
    {
        public const string KEY_PROGRESS_FREE_COINS = "progress.free.coins";

        public class FreeCoinLocalProgress
        {
            public int Money;
            public DateTime SaveTime;
        }
    }
}
