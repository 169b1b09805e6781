/*
 * Asks for path information for a trip and opens the swim window that fits the kind of path. Both
 * OpenWindow overloads store the owner, start, goal and callback, then pass ShowSwimWindow to
 * PathInformer. ShowSwimWindow branches on PathType. Only an island path opens a window, and that
 * window is handed OnSwim, which creates the path and then tells the caller whether the trip was
 * sped up.
 */
using System;
using Acme.Gui.Controllers;
using Survival.GlobalMap;
using Survival.GlobalMap.Data;
using Survival.GlobalMap.Energy;
using Survival.GlobalMap.Pathway;
using Survival.GlobalMap.Pathway.Data;

namespace Survival.Islands.View.Windows.MapWindows
{
    public class MapSwimWindows
    {
        private readonly PathInformer _pathInformer;
        private readonly WindowsController _windowsController;
        private readonly CreatePath _createPath;
        private readonly PlayerPositionManager _playerPositionManager;
        private Action<bool> _onSwim;
        private MapPoint _goal;
        private MapPoint _start;
        private PathOwner _owner;

        public void OpenWindow(PathOwner owner, MapPoint goal, Action<bool> onSwim)
        {
            _onSwim = onSwim;
            _goal = goal;
            _start = _playerPositionManager.GetPositionAsPoint();
            _owner = owner;

            // The fields set above are read only when the info arrives, so a later OpenWindow call
            // replaces the values that an earlier pending call will use.
            _pathInformer.GetInfo(owner, goal, ShowSwimWindow);
        }
        public void OpenWindow(PathOwner owner, MapPoint start, MapPoint goal,Action<bool> onSwim)
        {
            _onSwim = onSwim;
            _goal = goal;
            _start = start;
            _owner = owner;

            _pathInformer.GetInfo(owner, start, goal, ShowSwimWindow);
        }
        private void ShowSwimWindow(PathInfo info)
        {
            switch (info.PathType)
            {
                case PathType.Island:
                    IslandWindow(info);
                    break;
                case PathType.Enemy:
                    EnemyWindow(info);
                    break;
                case PathType.Raft:
                    RaftWindow(info);
                    break;
            }
        }
        private void IslandWindow(PathInfo info)
        {
            // Casting to object first lets the as-conversion compile for the PathOwner type.
            // Owners that are not a SomeShip give null.
            SomeShip pathOwner = (object)_owner as SomeShip;
            _windowsController.SetValueAndOpenWindow(new SwimIslandWindows.Value(pathOwner, _start,_goal, info, OnSwim));
        }
        private void EnemyWindow(PathInfo info)
        {
            // Enemy and raft paths open no window; they only set the stored SwimIslandWindows
            // value to null.
            _windowsController.SetValue<SwimIslandWindows.Value>(null);
        }
        private void RaftWindow(PathInfo info)
        {
            _windowsController.SetValue<SwimIslandWindows.Value>(null);
        }
        private void OnSwim(bool isSpeedUp)
        {
            // The path is created before the caller's callback runs, using the points from the
            // most recent OpenWindow call.
            _createPath.Dispatch(_owner, _start, _goal, isSpeedUp);
            _onSwim(isSpeedUp);
        }

        public bool IsOpen => _windowsController.HasOpen<SwimIslandWindows>();

        public bool IsClosed() => !IsOpen;

        public void Hide() => Close();

        public void Close() => _windowsController.Close<SwimIslandWindows>();

        /// <summary>
        /// Opens the island window on the island the player stands at.
        /// </summary>
        public void Open(MapSwimOpenData data) => _windowsController.Open<SwimIslandWindows, MapSwimOpenData>(data);
    }
}
