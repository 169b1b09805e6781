using System.Collections.Generic;
using DefaultNamespace;
using DefaultNamespace.Compass.Icons;

namespace Compass.Icons.ObjectsSources
{
    /// <summary>
    /// Compass source for locations; Get returns null, not an empty list.
    /// </summary>
    public class ObjectSourceForLocations : DefaultNamespace.Compass.Icons.IconSources.ICompassObjectsSource
    {
        private readonly PlaceChecker _placeChecker;
        
        public List<CompassObject> Get(DefaultNamespace.Compass.PlayerCurrentPlace.PlayerPlaceType playerPlace)
        {
            return null;
        }
    }
}
