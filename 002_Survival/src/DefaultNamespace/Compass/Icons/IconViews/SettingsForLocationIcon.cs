/*
 * Serializable pair of floats: a view percent and a distance.
 */
using System;
using UnityEngine;


namespace DefaultNamespace.Compass.Icons.IconViews
{
    [Serializable]
    public class SettingsForLocationIcon
    {
        public float PercentView;
        public float DistanceFrom;
    }
}
