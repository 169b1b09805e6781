/*
 * Clears environment objects out of the space of each newly created place. Initialize subscribes
 * OnPlaceCreated to the PlaceCreated event and Dispose removes it, so the two calls must bracket
 * this object's lifetime. On each event the place's PlaceSize gives a box centred on its position.
 * Every generator object whose root box overlaps that box is collected, and all of them are
 * removed in one EnvironmentGenerator.Destroy call.
 */
using System;
using System.Collections.Generic;
using Data.Location.Places;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.Environment
{
    public class EnvironmentDestroyAfterCreateLocation : IInitializable, IDisposable
    {
        private readonly PlaceCreated _placeCreated;
        private readonly EnvironmentGenerator _environmentGenerator;

        private void OnPlaceCreated(GameObject place)
        {
            // Matches are gathered first because Destroy removes entries from the same list the
            // loop walks, and a foreach over a List rejects changes made during iteration.
            var destroys = new List<GameObject>();
            var placeComponent = place.GetComponent<PlaceSize>();
            var placePosition = placeComponent.transform.position;
            var placeSize = placeComponent.Size;
            foreach (var environmentObject in _environmentGenerator.Objects)
            {
                if (IsObjectInLocation(environmentObject.Object, placePosition, placeSize))
                {
                    destroys.Add(environmentObject.Object);
                }
            }
            
            
            _environmentGenerator.Destroy(destroys);
        }

        /// <summary>
        /// The root transform's position is the centre and its localScale is the full size, so an
        /// object's box comes from its scale, not from its mesh bounds.
        /// </summary>
        private bool IsObjectInLocation(GameObject go, Vector3 locationPosition, Vector3 locationSize)
        {
            var goPosition = go.transform.root.position;
            var goSize = go.transform.root.localScale;
            return CheckCollide(locationPosition, goPosition, locationSize, goSize);
        }

        /// <summary>
        /// Axis-aligned overlap of two boxes, each given as centre and full size: on every axis,
        /// twice the centre distance must be below the summed sizes. Example on x: a place at 0
        /// with size 10 and an object at 5.4 with scale 1 give 10.8 &lt; 11, which overlaps; at 5.5
        /// the left side is 11, which is not below 11, so boxes that only touch do not count.
        /// </summary>
        private bool CheckCollide(Vector3 pos1, Vector3 pos2, Vector3 size1, Vector3 size2) =>
            (Mathf.Abs(pos1.x - pos2.x) * 2 < (size1.x + size2.x)) &&
            (Mathf.Abs(pos1.y - pos2.y) * 2 < (size1.y + size2.y)) &&
            (Mathf.Abs(pos1.z - pos2.z) * 2 < (size1.z + size2.z));

        public void Initialize()
        {
            _placeCreated.OnEvent += OnPlaceCreated;
        }

        public void Dispose()
        {
            _placeCreated.OnEvent -= OnPlaceCreated;
        }
    }
}
