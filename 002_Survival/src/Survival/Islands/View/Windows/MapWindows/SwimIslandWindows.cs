using System;
using Acme.Gui.Interfaces;
using Survival.GlobalMap.Data;
using Survival.GlobalMap.Pathway.Data;
using Survival.Islands.Data;
using Survival.Islands.View.Windows.MapWindows.SwimIsland;

namespace Survival.Islands.View.Windows.MapWindows
{
    /// <summary>
    /// The window for swimming to an island, opened with the path found to it.
    /// </summary>
    public class SwimIslandWindows : SwimIslandManager, IOpen<SwimIslandWindows.Value>, IOpen<MapSwimOpenData>
    {
        public void Open(Value value) => OpenIsland(value);

        public void Open(MapSwimOpenData value) => OpenIsland(value);

        /// <summary>
        /// Opens the window, then fills it with the island's data.
        /// </summary>
        private void OpenIsland(SwimIslandValue value)
        {
            Open((MapWindowValue)value);
            Open(value);
        }

        /// <summary>
        /// The swim's owner (when a ship), its start and goal, and the path's times and energy.
        /// </summary>
        public class Value : SwimIslandValue
        {
            public SomeShip PathOwner;
            public MapPoint Start;
            public MapPoint Goal;
            public PathInfo Info;

            public Value(SomeShip pathOwner, MapPoint start, MapPoint goal, PathInfo info, Action<bool> onSwim)
            {
                PathOwner = pathOwner;
                Start = start;
                Goal = goal;
                Info = info;
                Island = new Index(goal.Number);
                Energy = info.EnergyForSpeedUp;
                AccelerationTime = info.SpeedUpSecond;
                GoTime = info.PathSecond;
                OnSwim = onSwim;
            }
        }
    }
}
