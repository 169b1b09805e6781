/*
 * Returns a list of compass objects for a given player place type.
 */
using System.Collections.Generic;
using DefaultNamespace.Compass.Icons;
using DefaultNamespace.Compass.PlayerCurrentPlace;


namespace DefaultNamespace.Compass.Icons.IconSources
{
    public interface ICompassObjectsSource
    {
        List<CompassObject> Get(PlayerPlaceType playerPlace);
    }
}
