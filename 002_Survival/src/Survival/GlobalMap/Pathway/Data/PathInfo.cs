using Survival.GlobalMap.Data;
using UnityEngine;

namespace Survival.GlobalMap.Pathway.Data
{
    /// <summary>
    /// Path timing in whole seconds, plus the energy cost of a speed-up and the seconds it takes.
    /// </summary>
    public class PathInfo
    {
        public int PathSecond;
        public int EnergyForSpeedUp;
        public int SpeedUpSecond;

        public float Distance;
        public MapPoint Finish;
        public PathOwner Owner;
        /// <summary>
        /// What lies at the finish: an island, an enemy or the raft.
        /// </summary>
        public PathType PathType;
    }
}
