/*
 * Compass entry for drops in the current house, carrying those on the player's floor.
 */
using System.Collections.Generic;
using DefaultNamespace.Compass.Icons;

namespace Compass.Icons.ObjectsSources
{
    public class CompassObjectForDropInHouse : CompassObject
    {
        public bool IsOnMyFloor;
        public List<ObjectSourceForDropInHouse.DropInHouse> DropInHouse;
    }
}
