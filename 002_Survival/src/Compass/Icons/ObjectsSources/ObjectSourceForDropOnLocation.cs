/*
 * Lists compass entries for active drop containers near the player on the same place, only while
 * the player is on a location.
 */
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace;
using DefaultNamespace.Compass.Icons;
using DefaultNamespace.Compass.Icons.IconSources;
using Survival.Views;
using UnityEngine;

namespace Compass.Icons.ObjectsSources
{
    public class ObjectSourceForDropOnLocation : ICompassObjectsSource
    {
        private readonly DropContainers.DropContainerManager _dropContainerManager;
        private readonly Movement _movement;
        private readonly PlaceChecker _placeChecker;
        private readonly ExtraSettings _extraSettings;

        public List<CompassObject> Get(
            DefaultNamespace.Compass.PlayerCurrentPlace.PlayerPlaceType playerPlace)
        {
            // The drops lying on the place the player is on, as far as the settings' distance.
            if (playerPlace != DefaultNamespace.Compass.PlayerCurrentPlace.PlayerPlaceType.Location)
                return new List<CompassObject>();

            var position = _movement.transform.position;
            var location = _placeChecker.GetPointLocation(position);
            // The null check comes before activeSelf, so a missing container is never read. Both
            // points go through GetPointLocation and must map to equal values, and the distance
            // limit is inclusive.
            return _dropContainerManager.Containers.Values
                .Where(x => x.dropContainer != null && x.dropContainer.activeSelf
                            && _placeChecker.GetPointLocation(x.dropContainer.transform.position) == location
                            && Vector3.Distance(position, x.dropContainer.transform.position) <= _extraSettings.MaxDistanceForDropOnLocation)
                .Select(x => new CompassObject { Type = CompassIconType.DropOnLocation, Transform = x.dropContainer.transform })
                .ToList();
        }
    }
}
