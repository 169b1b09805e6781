using System.Collections.Generic;
using System.Linq;
using Survival.Controllers;
using Survival.Models;
using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// The asset menu entry uses the name DailyRewardsData, not the class name.
    /// </summary>
    [CreateAssetMenu(menuName = nameof(DailyRewardsData))]
    public class RewardsData : DownloadableScriptableObject
    {
        [SerializeField]
        private List<ItemForAdd> _daily;

        [SerializeField]
        private List<TimeItemForAdd> _weekly;

        [SerializeField]
        private List<TimeItemForAdd> _time;

        private List<ItemForAdd> _weeklyRewards;

        public ItemForAdd GetDaily(int day)
        {
            // No bounds check: day must be a valid index into _daily.
            return _daily[day];
        }

        public List<ItemForAdd> GetDailyRewards()
        {
            return _daily;
        }

        public List<TimeItemForAdd> GetWeekly()
        {
            return _weekly;
        }

        public List<ItemForAdd> GetWeeklyRewards()
        {
            // Built once from _weekly and cached, so later edits to _weekly are not reflected.
            // Returns null while _weekly is null.
            if (_weeklyRewards == null && _weekly != null)
                _weeklyRewards = _weekly.Select(t => t.Item).ToList();

            return _weeklyRewards;
        }

        public List<TimeItemForAdd> GetTimeRewards()
        {
            return _time;
        }

        public int GetWeeklyMaxDay()
        {
            // Throws if _weekly is empty.
            return _weekly.Max(t => t.Time);
        }

        /// <summary>
        /// The timed prizes of a day, in order (the time list).
        /// </summary>
        public List<TimeItemForAdd> TimeTable => _time;

        /// <summary>
        /// The prefabs of the timed prizes' window and cell, and the resources of the daily prize's.
        /// </summary>
        public TimeRewardWindowView TimeWindowPrefab;
        public TimeRewardCell CellPrefab;
        public string DailyWindowPrefabName = "UltraModernDailyPrizeWindow";
        public string DailyCellPrefabName = "UltraModernDailyPrizeCell";

        /// <summary>
        /// When set, taking the daily prize starts the next day's count from then.
        /// </summary>
        public bool ResetNextTimeTake;

        /// <summary>
        /// The daily prizes, a day each.
        /// </summary>
        public ItemForAdd[] DailyDataTable => _daily.ToArray();
    }
}
