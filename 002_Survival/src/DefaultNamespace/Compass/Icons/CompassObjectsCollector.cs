using System.Collections.Generic;
using DefaultNamespace.Compass.Icons.IconSources;
using DefaultNamespace.Compass.PlayerCurrentPlace;
using Survival.Views;
using UnityEngine;

namespace DefaultNamespace.Compass.Icons
{
    /// <summary>
    /// Gathers compass objects from all sources for the player's current place.
    /// </summary>
    public class CompassObjectsCollector
    {
        private readonly List<ICompassObjectsSource> _objectsSources;
        private readonly Movement _movement;
        private readonly DefinePlayerPlace _definePlayerPlace;

        public List<CompassObject> Get()
        {
            return default;
        }

        private float GetAngle(Vector3 objectPosition)
        {
            return default;
        }
        
        /// <summary>
        /// Projection of sourceVec onto ontoTargetVec.
        /// </summary>
        private Vector3 GetVectorProjectionOfThis(Vector3 sourceVec, Vector3 ontoTargetVec)
        {
            return default;
        }
    }
}
