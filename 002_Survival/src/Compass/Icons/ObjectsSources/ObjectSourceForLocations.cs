/*
 * Lists a compass entry for every place the place checker holds, only while the player is outside
 * them.
 */
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace;
using DefaultNamespace.Compass.Icons;
using DefaultNamespace.Places.NewPlaces.Data;

namespace Compass.Icons.ObjectsSources
{
    public class ObjectSourceForLocations : DefaultNamespace.Compass.Icons.IconSources.ICompassObjectsSource
    {
        private readonly PlaceChecker _placeChecker;
        
        public List<CompassObject> Get(DefaultNamespace.Compass.PlayerCurrentPlace.PlayerPlaceType playerPlace)
        {
            // The places are pointed at from outside them.
            if (playerPlace != DefaultNamespace.Compass.PlayerCurrentPlace.PlayerPlaceType.OutLocation)
                return new List<CompassObject>();

            // Small places get the SmallLocation icon and every other type the Location icon.
            return _placeChecker.GetAll().Select(x => new CompassObject
            {
                Type = x.Type == NewLocationsType.Small ? CompassIconType.SmallLocation : CompassIconType.Location,
                Transform = x.Transform
            }).ToList();
        }
    }
}
