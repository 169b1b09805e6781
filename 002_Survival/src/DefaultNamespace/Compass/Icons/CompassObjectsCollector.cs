/*
 * Builds the frame's list of compass objects. It first gets the player's place, then asks every
 * source for its objects in that place. It stamps each object that has a Transform with its signed
 * angle on the ground plane from the player's facing.
 */
using System.Collections.Generic;
using DefaultNamespace.Compass.Icons.IconSources;
using DefaultNamespace.Compass.PlayerCurrentPlace;
using Survival.Views;
using UnityEngine;

namespace DefaultNamespace.Compass.Icons
{
    public class CompassObjectsCollector
    {
        private readonly List<ICompassObjectsSource> _objectsSources;
        private readonly Movement _movement;
        private readonly DefinePlayerPlace _definePlayerPlace;

        public List<CompassObject> Get()
        {
            var place = _definePlayerPlace.GetCurrentPlace();
            var objects = new List<CompassObject>();
            foreach (var source in _objectsSources)
            {
                foreach (var obj in source.Get(place))
                {
                    // Objects without a Transform keep whatever MyAngle their source gave them.
                    if (obj.Transform != null)
                        obj.MyAngle = GetAngle(obj.Transform.position);
                    objects.Add(obj);
                }
            }

            return objects;
        }

        /// <summary>
        /// Angle on the ground plane from the player's facing to the object, negative to the left.
        /// </summary>
        private float GetAngle(Vector3 objectPosition)
        {
            var player = _movement.transform;
            // Removes the pitch so that looking up or down does not change the angle. For example,
            // forward (0, 0.6, 0.8) becomes (0, 0, 0.8).
            var forward = player.forward - GetVectorProjectionOfThis(player.forward, Vector3.up);
            var direction = objectPosition - player.position;
            direction -= GetVectorProjectionOfThis(direction, Vector3.up);
            // The result lies in -180..180, with positive values clockwise seen from above.
            return Vector3.SignedAngle(forward, direction, Vector3.up);
        }
        
        private Vector3 GetVectorProjectionOfThis(Vector3 sourceVec, Vector3 ontoTargetVec)
        {
            // Against Vector3.up, whose squared length is 1, this is just (0, y, 0). For example,
            // (3, 2, 4) gives (0, 2, 0).
            return Vector3.Dot(sourceVec, ontoTargetVec) / ontoTargetVec.sqrMagnitude * ontoTargetVec;
        }
    }
}
