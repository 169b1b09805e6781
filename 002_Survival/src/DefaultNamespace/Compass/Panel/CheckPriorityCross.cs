using System.Collections.Generic;
using Survival.Views;

namespace DefaultNamespace.Compass.Panel
{
    /// <summary>
    /// Handles icons that overlap on the strip.
    /// </summary>
    public class CheckPriorityCross
    {
        private readonly ExtraSettings _extraSettings;
        private readonly Movement _movement;
        private readonly PlaceChecker _placeChecker;

        public void CheckCross(List<CompassIcon> views)
        {
        }
        
        /// <summary>
        /// Icon types in priority order for the current situation.
        /// </summary>
        private List<Icons.CompassIconType> GetActualPriority()
        {
            return default;
        }
        
        private List<CompassIcon> GetCrossed(List<CompassIcon> views)
        {
            return default;
        }

        /// <summary>
        /// True when two icons overlap on the strip.
        /// </summary>
        private bool IsCross(CompassIcon first, CompassIcon second)
        {
            return default;
        }
    }
}
