/*
 * Builds the single compass entry for drop containers in the house the player was last in.
 * Containers are first gathered around that house's height, then narrowed to those on the player's
 * floor. When any are on the floor, the entry carries them and no target transform; otherwise it
 * points at the nearest active container.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Compass.Icons.ObjectsSources
{
    public class ObjectSourceForDropInHouse : DefaultNamespace.Compass.Icons.IconSources.ICompassObjectsSource
    {
        private readonly DropContainers.DropContainerManager _dropContainerManager;
        private readonly Location.Places.Houses.HousesCollector _housesCollector;
        private readonly Survival.Views.Movement _movement;
        private readonly DefaultNamespace.DropGeneratorSaver _dropSaver;

        /// <summary>
        /// Always returns exactly one entry; with no containers found, IsOnMyFloor is false and
        /// Transform is null.
        /// </summary>
        public List<DefaultNamespace.Compass.Icons.CompassObject>
            Get(DefaultNamespace.Compass.PlayerCurrentPlace.PlayerPlaceType playerPlace)
        {
            var dropInHouse = GetDropInCurrentHouse();
            var myFloor = GetMyFloor(dropInHouse);
            var compassObjectForDropInHouse = new CompassObjectForDropInHouse
            {
                Type = DefaultNamespace.Compass.Icons.CompassIconType.DropInHouse,
                // do not draw target if in my floor
                Transform = myFloor.Count <= 0 ? GetNearDrop(dropInHouse) : null,
                IsOnMyFloor = myFloor.Count > 0,
                DropInHouse = myFloor
            };
            return new List<DefaultNamespace.Compass.Icons.CompassObject>()
            {
                compassObjectForDropInHouse
            };
        }

        /// <summary>
        /// A drop counts as on the floor when its height lies from 0.5 below to 1.5 above the house
        /// centre, so a centre at y 10 keeps 9.5 to 11.5. The house lookup runs for each element,
        /// but when there is no house the input list is empty and the lambda never runs.
        /// </summary>
        private List<DropInHouse> GetMyFloor(List<DropInHouse> dropInHouse) =>
            dropInHouse.FindAll(x =>
            {
                var y1 = _housesCollector.GetLastHouse().GetCenter().y;
                var y2 = x.Go.transform.position.y;

                return y1 - 0.5f <= y2 && y2 <= y1 + 1.5f;
            });

        /// <summary>
        /// Sorts by distance from the player and takes the first active container; gives null when
        /// none is active or the list is empty.
        /// </summary>
        private Transform GetNearDrop(List<DropInHouse> dropInHouse)
        {
            var playerPos = _movement.transform.position;
            return dropInHouse.OrderBy(x =>
                                   Vector3.Distance(playerPos, x.Go.transform.position))
                               .FirstOrDefault(x => x.Go.activeSelf)
                           ?.Go.transform;
        }

        /// <summary>
        /// Empty when there is no last house.
        /// </summary>
        private List<DropInHouse> GetDropInCurrentHouse()
        {
            var result = new List<DropInHouse>();
            var home = _housesCollector.GetLastHouse();
            if (home == null)
                return new List<DropInHouse>();

            var containersHome = _dropContainerManager.Containers;
            var setHome = home.transform.position;
            foreach (var pair in containersHome)
            {
                // ReSharper disable once PossibleNullReferenceException
                var pos = pair.Value.dropContainer.transform.position;

                // dropping on top door
                var withTopDoorLayer = 10;

                var min = setHome.y - withTopDoorLayer;
                var max = setHome.y + withTopDoorLayer;
                // A container is skipped only when it is both outside ±10 of the house position's
                // height and empty. With the house at y 20, a container at y 35 is dropped when it
                // holds no objects but kept when it holds two.
                if ((min > pos.y || pos.y > max) && pair.Value.dropObject.Count <= 0)
                    continue;

                result.Add(new DropInHouse
                {
                    Go = pair.Value.dropContainer,
                    Container = pair.Value
                });
            }

            return result;
        }

        /// <summary>
        /// Pairs a container's GameObject with its container record.
        /// </summary>
        public class DropInHouse
        {
            public GameObject Go;
            public DropContainers.Models.Container Container;
        }
    }
}
