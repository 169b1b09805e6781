using Spreadsheets.Time;
using Survival.Models;

namespace Containers.Models
{
    /// <summary>
    /// A job a station runs: the stack it makes, when it started and how long it takes (seconds).
    /// </summary>
    public class ProcessingItem
    {
        public LongEntry Item;
        public long Timestamp;
        public long Duration;

        public bool IsComplete(BaseTimeProvider time) => Item != null && (time.GetTime() - Timestamp) / 1000 >= Duration;

        public void Start(LongEntry item, BaseTimeProvider time)
        {
            Item = item;
            Timestamp = time.GetTime();
        }
    }
}
