namespace Survival.GlobalMap.Pathway.Data {
    using System;
    using Survival.GlobalMap.Data;
    using UnityEngine;

    [Serializable]
    public class PathData {
        public PathOwner Owner;

        public MapPoint Start;
        public MapPoint End;

        /// <summary>
        /// Times are Unix seconds, compared against DateTimeOffset.Now.ToUnixTimeSeconds().
        /// </summary>
        public long StartTime;
        public long FinishTime;
        public long? SpeedUpTime;

        public OwnerTypes OwnerType;
        public int OwnerId;
        public int Energy;
        /// <summary>
        /// How many times faster than planned the journey goes (5 when sped up).
        /// </summary>
        public int CorrectSpeed;
        public bool Done;
        public bool ForDelete;
        /// <summary>
        /// Seconds after the start before the journey moves.
        /// </summary>
        public long Delay;
        public PathTypes Type;

        public override string ToString() {
            var timeNow = DateTimeOffset.Now.ToUnixTimeSeconds();
            // Negative once the finish time has passed, e.g. finish 100 at now 130 gives -30.
            var time = FinishTime - timeNow;

            return String.Format("Remain {0}, Start {1}, Finish {2}, Now {3}",
                time, StartTime, FinishTime, timeNow);
        }
    }
}
