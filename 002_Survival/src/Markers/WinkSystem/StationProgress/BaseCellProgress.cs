/*
 * Tracks one timed production slot in ticks of 10,000,000 per second: Init sets the window from a
 * start and a duration, and each Actualize call turns the current time into a minutes-and-seconds
 * countdown and a 0 to 1 progress.
 */
using System;

namespace Markers.WinkSystem.StationProgress
{
    public class BaseCellProgress
    {
        private const long TickToSecond = 10000000;

        public bool IsProduсe = false;
        public int Second;
        public int Minutes;
        protected int _seconds;
        public float Progress;
        public  long Start;
        public long End;

        public void Init(long start, long duration)
        {
            Start = start;
            End = Start + duration;
        }

        public bool Actualize(long currentTime)
        {

            // Before the window opens, the countdown runs to the start and progress is held at 1.
            if (Start > currentTime)
            {
                Progress = 1;     

                int seconds = (int)((Start - currentTime) / TickToSecond);
                Minutes = (seconds / 60);
                Second = (seconds % 60);

                return true;
            }

            long sub = End - currentTime;

            // At or past End the slot stops producing, and false tells the caller the slot is
            // done.
            if (sub <= 0)
            {                           
                IsProduсe = false;
                Minutes = 0;
                Second = 0;
                return false;
            }

            _seconds = (int)((End - currentTime) / TickToSecond);
            Minutes = (_seconds / 60);
            Second = (_seconds % 60);

            // One minus the share left: with a 100-second window and 75 seconds left, 75 / 1e9
            // ticks * 1e7 = 0.75, so progress is 0.25.
            Progress = 1 -((float)_seconds / (End - Start) * TickToSecond);

            return true;
        }
     }
}
