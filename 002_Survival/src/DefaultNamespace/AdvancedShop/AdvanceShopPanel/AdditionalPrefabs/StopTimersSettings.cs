/*
 * Asset that gives each uid its stop-timer duration in seconds, from a per-uid override list or a
 * default number of hours.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs
{
    [CreateAssetMenu(menuName = "AdvancedShop/StopTimerSettings", fileName = "StopTimerSettings")]
    public class StopTimersSettings : ScriptableObject
    {
        [SerializeField] private int _standardTimerHours;
        [SerializeField] private List<StopTimerSaveValue> _nonStandardTimerTicks;

        public long GetTime(string uid)
        {
            var find = _nonStandardTimerTicks.Find(x => x.Uid == uid);
            // An override's HoursDuration is returned unchanged. Without one, a standard value of
            // 2 gives 7200.
            return find?.HoursDuration ?? _standardTimerHours * 3600;
        }
    }
}
