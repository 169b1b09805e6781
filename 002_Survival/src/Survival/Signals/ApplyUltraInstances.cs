using System;

namespace Survival.Signals
{
    /// <summary>
    /// A station's upgrade applied (by its uid; 1: paid for, done at once): the stations hear it.
    /// </summary>
    public static class ApplyUltraInstances
    {
        public static event Action<string, int> Applied;

        public static void Dispatch(string uid, int paid) => Applied?.Invoke(uid, paid);
    }
}
