/*
 * Holds a timing value shared by the map view: 0.15 seconds.
 */
using UnityEngine;

namespace Survival.GlobalMap.MapView
{
    public class Constants
    {
        public const float CLICK_TIME = 0.15f;
    }
}
