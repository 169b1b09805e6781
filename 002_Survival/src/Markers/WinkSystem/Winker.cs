/*
 * Holds the cloned marker objects for one parent and toggles them together. They are switched
 * either directly with SetOn or by comparing the squared distance to the player against a limit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Markers.WinkSystem
{
    public class Winker
    {
        public List<GameObject> Winks;
        public Transform Parrent;
        
        private float _maxSqrDistance;

        public void SetOn(bool on)
        {
            foreach (var wink in Winks)
            {
                wink.SetActive(on);
            }
        }

        public void Show(Vector3 playerPosition)
        {
            Show((Parrent.position - playerPosition).sqrMagnitude);
        }

        public void Show(float sqrDistance)
        {
            // The comparison is strict, so a distance equal to the limit hides the objects.
            Show(sqrDistance < _maxSqrDistance);
        }

        public void Destroy()
        {
            // The objects are destroyed but stay in the list.
            Winks.ForEach(x => UnityEngine.Object.Destroy(x));
        }
        
        private void Show(bool on)
        {
            foreach (var wink in Winks)
            {
                wink.SetActive(on);
            }
        }
    }
}
