using Survival.Controllers;
using Survival.Models;
using UnityEngine;

namespace DefaultNamespace
{
    public class DailyRewardsManager : BaseRewardsManager
    {
        private readonly RewardsData _rewardsData;

        #region GetPrize

        public override void TakePrize()
        {
            // NextDay is treated as one-based; zero and negatives both map to the first reward.
            int index = NextDay > 0 ? NextDay - 1 : 0;

            ItemForAdd prize = null;

            switch (ActualTab)
            {
                case 0:
                {
                    var rewards = _rewardsData.GetDailyRewards();
                    // The modulo cycles through the list, so day index 9 with 7 rewards gives
                    // reward 2. An empty list throws here.
                    prize = rewards[index % rewards.Count];
                    break;
                }

                case 1:
                {
                    var rewards = _rewardsData.GetWeeklyRewards();
                    prize = rewards[index % rewards.Count];
                    break;
                }
            }

            // A tab other than 0 or 1 leaves prize null and adds nothing.
            if (prize != null)
            {
                UserDailyReward.Rewards.Add(prize);
            }
        }

        #endregion

        /// <summary>
        /// The prizes taken and not yet sent; StartGetPrize hands them on.
        /// </summary>
        private readonly DailyRewardsTaken UserDailyReward = new DailyRewardsTaken();

        public DailyRewardsTime TimeController => new DailyRewardsTime { Manager = this };

        /// <summary>
        /// The prizes taken so far; the next prize's day (one-based) follows them.
        /// </summary>
        public int ActualDay => _value.Day;

        private int NextDay => ActualDay + 1;

        /// <summary>
        /// The daily tab for the daily list's days, then the weekly tab.
        /// </summary>
        public int ActualTab => ActualDay < _rewardsData.GetDailyRewards().Count ? 0 : 1;

        /// <summary>
        /// The day the time has reached (one-based), or a later one the panel set.
        /// </summary>
        public int ActualTime => System.Math.Max(_actualTime, GetActualDay());

        private int _actualTime;

        public void SetActualTime(int day) => _actualTime = day;

        public bool IsPrizeReady() => IsActualDayReady() && !IsEndRewardTask();

        /// <summary>
        /// Every prize of both tabs is taken.
        /// </summary>
        public bool IsEndRewardTask() =>
            ActualDay >= _rewardsData.GetDailyRewards().Count + (_rewardsData.GetWeeklyRewards()?.Count ?? 0);

        /// <summary>
        /// Loads the server's time, then takes the day's prize when it is ready; onEnd gets whether the time loaded.
        /// </summary>
        public void StartGetPrize(System.Action<bool> onEnd)
        {
            LoadTime(result =>
            {
                if (result && IsPrizeReady())
                {
                    TakePrize();
                    TakePrize(new System.Collections.Generic.List<ItemForAdd>(UserDailyReward.Rewards));
                    UserDailyReward.Rewards.Clear();
                }

                onEnd?.Invoke(result);
            });
        }

        /// <summary>
        /// Loads its saved days (the lost constructor's part).
        /// </summary>
        [Zenject.Inject]
        private void Construct() => Load(nameof(DailyRewardsManager));

        private class DailyRewardsTaken
        {
            public readonly System.Collections.Generic.List<ItemForAdd> Rewards = new System.Collections.Generic.List<ItemForAdd>();
        }

        public class DailyRewardsTime
        {
            public DailyRewardsManager Manager;

            public void StartLoadServerTimeForRefreshData(System.Action<bool> onEnd) => Manager.LoadTime(onEnd);

            /// <summary>
            /// Seconds until the next day's prize.
            /// </summary>
            public long RemainingTimeSpan => Manager.GetRemainingTime() / System.TimeSpan.TicksPerSecond;

            /// <summary>
            /// The day (one-based) the next prize waits for.
            /// </summary>
            public int NextTime => Manager.NextDay;
        }
    }
}
