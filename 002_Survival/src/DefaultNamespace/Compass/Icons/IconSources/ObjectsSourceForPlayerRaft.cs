using System.Collections.Generic;
using DefaultNamespace.Compass.PlayerCurrentPlace;
using Survival.Views;

namespace DefaultNamespace.Compass.Icons.IconSources
{
    /// <summary>
    /// Source of the compass object for the player's raft.
    /// </summary>
    public class ObjectsSourceForPlayerRaft : ICompassObjectsSource
    {
        private readonly FlyView _flyView;
        private readonly Movement _movement;

        public List<CompassObject> Get(PlayerPlaceType playerPlace)
        {
            return default;
        }
    }
}
