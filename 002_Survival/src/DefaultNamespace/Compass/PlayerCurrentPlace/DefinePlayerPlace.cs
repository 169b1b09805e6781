/*
 * Classifies where the player stands from their position.
 */
using Location.Places.Houses;
using Survival.Views;

namespace DefaultNamespace.Compass.PlayerCurrentPlace
{
    public class DefinePlayerPlace
    {
        private readonly Movement _movement;
        private readonly PlaceChecker _placeChecker;
        private readonly HousesCollector _housesCollector;

        public PlayerPlaceType GetCurrentPlace()
        {
            var position = _movement.transform.position;
            // Houses are checked first, so a house standing inside a location counts as House.
            if (_housesCollector.IsInHouse(position))
                return PlayerPlaceType.House;
            return _placeChecker.IsPointInLocation(position) ? PlayerPlaceType.Location : PlayerPlaceType.OutLocation;
        }
    }
}
