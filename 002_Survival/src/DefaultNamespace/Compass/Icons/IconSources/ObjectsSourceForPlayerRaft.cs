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
            // The raft is pointed at while the player is away from it, in a place.
            if (playerPlace == PlayerPlaceType.OutLocation || _flyView == null)
                return new List<CompassObject>();

            return new List<CompassObject> { new CompassObject { Type = CompassIconType.PlayerRaft, Transform = _flyView.transform } };
        }
    }
}
