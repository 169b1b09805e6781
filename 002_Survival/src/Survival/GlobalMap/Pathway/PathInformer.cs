/*
 * Gathers a trip's length, its duration and its speed-up energy cost for an owner heading to a map
 * point. Both GetInfo overloads store the caller's callback and raise the PathDistance signal with
 * GetDistance as the reply handler. GetDistance then builds a PathInfo from the distance and the
 * energy data and passes it to the stored callback.
 */
using System;
using Survival.GlobalMap.Data;
using Survival.GlobalMap.Pathway.Data;
using UnityEngine;

namespace Survival.GlobalMap.Pathway
{
    public class PathInformer
    {
        private readonly PlayerPositionManager _playerPositionManager;
        private readonly EnergyData _energyData;

        private readonly PathDistance _pathDistance;

        /// <summary>
        /// Holds only the last callback passed in, so GetDistance hands its result to whichever
        /// callback is stored when it runs.
        /// </summary>
        private Action<PathInfo> _onInfoReady;

        public void GetInfo(PathOwner owner, MapPoint finish, Action<PathInfo> onInfoReady)
        {
            // Tanyusha always starts from a fixed position; other owners start from the player's
            // current global map position.
            Vector3 current    = owner.Type == OwnerTypes.Tanyusha ? Constants.TANYUSHA_POSTITION : _playerPositionManager.CurrentGlobalMapPosition;
            // World x and z are truncated to int to form the map point's two coordinates.
            var     start      = new MapPoint((int)current.x, (int)current.z);
            _onInfoReady = onInfoReady;

            _pathDistance.Invoke(owner, start, finish, GetDistance);
        }

        /// <summary>
        /// The same for a path from a given start.
        /// </summary>
        public void GetInfo(PathOwner owner, MapPoint start, MapPoint finish, Action<PathInfo> onInfoReady)
        {
            _onInfoReady = onInfoReady;

            _pathDistance.Invoke(owner, start, finish, GetDistance);
        }

        private void GetDistance(PathOwner owner, MapPoint finish, float distance)
        {
            var info = new PathInfo {
                Distance = distance,
                Finish   = finish,
                Owner    = owner,
                // The trip's seconds at the owner's speed and sped up, and the energy a speed-up takes;
                // an island's point has its number, the raft's none.
                PathSecond       = (int)(_energyData.GetTicksForPath(owner, distance) / TimeSpan.TicksPerSecond),
                SpeedUpSecond    = (int)(_energyData.GetTicksForPath(owner, distance, true) / TimeSpan.TicksPerSecond),
                EnergyForSpeedUp = _energyData.GetNeedEnergy(_energyData.GetTicksForPath(owner, distance, true)),
                PathType         = finish.Number < 0 ? PathType.Raft : PathType.Island
            };

            _onInfoReady?.Invoke(info);
        }
    }
}
