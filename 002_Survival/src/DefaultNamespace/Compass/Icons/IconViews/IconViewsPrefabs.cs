/*
 * ScriptableObject asset, made from the Prefabs/CompassIconViews menu, holding a list of icon view
 * prefabs.
 */
using System.Collections.Generic;
using UnityEngine;


namespace DefaultNamespace.Compass.Icons.IconViews
{
    [CreateAssetMenu(menuName = "Prefabs/CompassIconViews")]
    public class IconViewsPrefabs : ScriptableObject
    {
        public List<AbstractCompassIconView> IconViews;
    }
}
