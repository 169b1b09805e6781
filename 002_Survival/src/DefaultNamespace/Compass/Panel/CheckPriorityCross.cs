using System.Collections.Generic;
using Survival.Views;
using UnityEngine;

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

        /// <summary>
        /// Of two shown icons that overlap, the one of the type later in the priority (or not in
        /// it) is hidden; of two alike, the later one.
        /// </summary>
        public void CheckCross(List<CompassIcon> views)
        {
            var priority = GetActualPriority();
            int Rank(CompassIcon icon)
            {
                var index = priority.IndexOf(icon.View.Type);
                return index < 0 ? int.MaxValue : index;
            }

            var crossed = GetCrossed(views);
            foreach (var first in crossed)
            {
                foreach (var second in crossed)
                {
                    if (first == second || !first.IsUse || !second.IsUse || !IsCross(first, second))
                        continue;

                    var hidden = Rank(second) < Rank(first) ? first : second;
                    hidden.IsUse = false;
                    hidden.View.gameObject.SetActive(false);
                }
            }
        }
        
        /// <summary>
        /// Icon types in priority order for the current situation: on a place, or away on the
        /// raft.
        /// </summary>
        private List<Icons.CompassIconType> GetActualPriority()
        {
            return _placeChecker.IsPointInLocation(_movement.transform.position)
                ? _extraSettings.PriorityOnLocation
                : _extraSettings.PriorityOnRaft;
        }
        
        private List<CompassIcon> GetCrossed(List<CompassIcon> views)
        {
            return views.FindAll(x => x.IsUse && views.Exists(y => y != x && y.IsUse && IsCross(x, y)));
        }

        /// <summary>
        /// True when two icons overlap on the strip: their places are nearer than the settings'
        /// crossing distance.
        /// </summary>
        private bool IsCross(CompassIcon first, CompassIcon second)
        {
            return Mathf.Abs(first.View.GetComponent<RectTransform>().anchoredPosition.x - second.View.GetComponent<RectTransform>().anchoredPosition.x)
                   < _extraSettings.PixelsCrossHide;
        }
    }
}
