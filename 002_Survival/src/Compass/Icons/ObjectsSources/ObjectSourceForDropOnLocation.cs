using System.Collections.Generic;
using DefaultNamespace;
using DefaultNamespace.Compass.Icons;
using DefaultNamespace.Compass.Icons.IconSources;
using Survival.Views;

namespace Compass.Icons.ObjectsSources
{
    /// <summary>
    /// Compass source for loot on the location; Get returns null instead of an entry list.
    /// </summary>
    public class ObjectSourceForDropOnLocation : ICompassObjectsSource
    {
        private readonly DropContainers.DropContainerManager _dropContainerManager;
        private readonly Movement _movement;
        private readonly PlaceChecker _placeChecker;
        private readonly ExtraSettings _extraSettings;

        public List<CompassObject> Get(
            DefaultNamespace.Compass.PlayerCurrentPlace.PlayerPlaceType playerPlace)
        {
            return null;
        }
    }
}
